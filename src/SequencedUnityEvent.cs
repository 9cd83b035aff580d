/*
 * Exposes a UnityEvent that other code or sequences can fire through CallUnityEvent. The null
 * check skips the call when no event object is set.
 */
using UnityEngine;
using UnityEngine.Events;

public class SequencedUnityEvent : MonoBehaviour
{
    public UnityEvent OnEventCalled;

    public void CallUnityEvent()
    {
        Debug.LogError("SequencedEvent called");
        if (OnEventCalled != null)
        {
            OnEventCalled.Invoke();
        }
    }
}
