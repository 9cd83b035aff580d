// Stand-in for the Unity engine (UnityEngine.dll), written for this project: UnityEvent and its actions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { _listeners.Add(call); }

        public void RemoveAllListeners() { _listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.ToList()) call();
        }

        /// <summary>A copy for an instantiated object: listeners on originals point at their clones.</summary>
        internal UnityEvent CopyFor(IDictionary<Object, Object> clones)
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy._listeners = _listeners.Select(listener =>
            {
                var target = listener.Target as Object;
                return target != null && clones.ContainsKey(target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), clones[target], listener.Method)
                    : listener;
            }).ToList();
            return copy;
        }
    }
}
