// Stand-in for the Unity engine (UnityEngine.dll), written for this project: UnityEvent and its actions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        /// <summary>A copy for an instantiated object: listeners on originals point at their clones.</summary>
        internal abstract UnityEventBase CopyFor(IDictionary<Object, Object> clones);

        internal static List<T> Remap<T>(List<T> listeners, IDictionary<Object, Object> clones) where T : class
        {
            return listeners.Select(listener =>
            {
                var action = (Delegate)(object)listener;
                var target = action.Target as Object;
                return target != null && clones.ContainsKey(target)
                    ? (T)(object)Delegate.CreateDelegate(typeof(T), clones[target], action.Method)
                    : listener;
            }).ToList();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { _listeners.Add(call); }

        public void RemoveListener(UnityAction call) { _listeners.Remove(call); }

        public void RemoveAllListeners() { _listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.ToList()) call();
        }

        internal override UnityEventBase CopyFor(IDictionary<Object, Object> clones)
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy._listeners = Remap(_listeners, clones);
            return copy;
        }
    }
}
