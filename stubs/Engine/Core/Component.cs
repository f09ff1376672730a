// Stands in for Unity's engine core: Component, Behaviour and MonoBehaviour (coroutines, Invoke, print).
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;
        internal int seq;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        /// <summary>
        /// An undefined tag just compares false here, unlike Unity, which logs an error.
        /// </summary>
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public Component GetComponent(string type) => go.GetComponent(type);
        public bool TryGetComponent<T>(out T c) => go.TryGetComponent(out c);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public Component[] GetComponents(Type t) => go.GetComponents(t);
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);
        public void SendMessage(string method, object value = null) => StandIn.SendMessage(go, method, value == null ? new object[0] : new[] { value });
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; if (awoken && go.activeInHierarchy && !destroyed) PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable"); }
        }
        internal bool enabledRaw { get => _enabled; set => _enabled = value; }
        public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
        /// <summary>
        /// Only the Coroutine overload exists here; Unity also stops coroutines by IEnumerator or
        /// method name.
        /// </summary>
        public void StopCoroutine(Coroutine c) { if (c != null) c.stopped = true; }
        public void StopAllCoroutines() { foreach (var c in PlayerLoop.coroutines.Where(c => c.owner == this)) c.stopped = true; }
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add(new PlayerLoop.Timer { owner = this, method = methodName, due = Time.time + time });
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(t => t.owner == this);
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(t => t.owner == this && t.method == methodName);
        public bool IsInvoking(string methodName) => PlayerLoop.invokes.Any(t => t.owner == this && t.method == methodName);
        public bool IsInvoking() => PlayerLoop.invokes.Any(t => t.owner == this);
        public static void print(object message) => Debug.Log(message);
    }
}
