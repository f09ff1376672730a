// Stands in for Unity's engine core: UnityEngine.Object (names, ids, fake null, destroy, instantiate, find).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => this is Component c ? c.gameObject.name : _name; set { if (this is Component c) c.gameObject.name = value; else _name = value; } }
        public int GetInstanceID() => id;
        internal Object CloneRaw() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => o is Object b ? this == b : o == null && Gone(this);
        public override int GetHashCode() => id;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (obj) PlayerLoop.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) PlayerLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // A child object marks its root here, without the warning Unity logs that
            // DontDestroyOnLoad only works for root objects.
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Instantiate(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Instantiate(original, null, false, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false, (position, rotation));
        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null);

        /// <summary>
        /// Only components are searched, so asking for GameObject finds nothing here, whereas Unity
        /// returns active GameObjects.
        /// </summary>
        static IEnumerable<Component> Found(Type t) => StandIn.live.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.comps).Where(c => !c.destroyed && t.IsInstanceOfType(c));
        public static Object FindObjectOfType(Type type) => Found(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type type) => Found(type).ToArray<Object>();
        public static T[] FindObjectsOfType<T>() where T : Object => Found(typeof(T)).Cast<T>().ToArray();
    }
}
