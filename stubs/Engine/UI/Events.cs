// Stands in for UnityEngine.Events (UnityEvent, UnityAction): listeners called in the order they were added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [System.Serializable]
    public abstract class UnityEventBase
    {
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void RemoveListener(UnityAction call) { calls.RemoveAll(c => c == call); }

        public void Invoke()
        {
            // A copy, so listeners may add or remove listeners while being called.
            foreach (var c in calls.ToArray()) c();
        }
    }
}
