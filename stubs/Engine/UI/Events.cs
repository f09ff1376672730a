// Stands in for UnityEngine.Events (UnityEvent, UnityAction): the persistent listeners a view sets
// (field=object.member), then the listeners added at run time, in the order they were added.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [System.Serializable]
    public abstract class UnityEventBase
    {
        // A persistent listener: the member named on that component, a method it calls or an event it
        // invokes. Copies of the object keep them, pointing at the copied component.
        internal readonly List<(Component target, string member)> persistent = new List<(Component, string)>();

        internal void InvokePersistent()
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var (target, member) in persistent.ToArray())
            {
                if (target == null) continue;
                var type = target.GetType();
                var method = type.GetMethod(member, all, null, System.Type.EmptyTypes, null);
                if (method != null) method.Invoke(target, null);
                else ((type.GetProperty(member, all)?.GetValue(target) ?? type.GetField(member, all)?.GetValue(target)) as UnityEvent)?.Invoke();
            }
        }
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void RemoveListener(UnityAction call) { calls.RemoveAll(c => c == call); }

        public void Invoke()
        {
            InvokePersistent();
            // A copy, so listeners may add or remove listeners while being called.
            foreach (var c in calls.ToArray()) c();
        }
    }
}
