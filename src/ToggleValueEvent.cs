/*
 * Flips a stored bool on each ToggleValue call and fires the UnityEvent that matches the new
 * value.
 */
using UnityEngine;
using UnityEngine.Events;

public class ToggleValueEvent : MonoBehaviour
{
    public bool ValueToToggle;
    public UnityEvent OnValueTrue;
    public UnityEvent OnValueFalse;

    public void ToggleValue()
    {
        // Flips before testing, so a starting value of false fires OnValueTrue on the first call.
        ValueToToggle = !ValueToToggle;

        if(ValueToToggle)
        {
            if (OnValueTrue != null)
                OnValueTrue.Invoke();
        }
        else
        {
            if(OnValueFalse != null)
                OnValueFalse.Invoke();
        }
    }
}
