// Stands in for Pixeye's Foldout attribute (Pixeye.Unity), Unity's FormerlySerializedAs attribute
// (UnityEngine.Serialization) and Unity's PlayState (UnityEngine.Playables), namespaces the code imports.
using System;

namespace Pixeye.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FoldoutAttribute : UnityEngine.PropertyAttribute
    {
        public readonly string name;
        public readonly bool foldEverything;
        public FoldoutAttribute(string name, bool foldEverything = false) { this.name = name; this.foldEverything = foldEverything; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public string oldName { get; }
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }
}
