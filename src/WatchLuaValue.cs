/*
 * Registers a Dialogue System Lua observer for luaExpression on Start and removes it in OnDestroy.
 * Each reported change fires OnValueChangedEvent.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.Events;

public class WatchLuaValue : MonoBehaviour
{
    public string luaExpression;
    public LuaWatchFrequency watchFrequency;
    public UnityEvent OnValueChangedEvent;

    public LuaWatchItem watchItem;
    public bool Value;
    
    private void Start()
    {
        DialogueManager.AddLuaObserver(luaExpression, watchFrequency, OnLuaValueChanged);
    }

    private void OnDestroy()
    {
        // Removal uses the same expression, frequency and handler as registration.
        DialogueManager.RemoveLuaObserver(luaExpression, watchFrequency, OnLuaValueChanged);
    }

    private void OnLuaValueChanged(LuaWatchItem luaWatchItem, Lua.Result newValue)
    {
        // The new Lua result is not passed on, so listeners get no arguments.
        OnValueChangedEvent.Invoke();
    }
}
