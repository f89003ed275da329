// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object and asset.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Imitates UnityEngine.Object: a new object joins Host.objects unless Host.quiet is set, and,
    /// as in Unity, == and Equals treat a destroyed object as equal to null.
    /// </summary>
    public class Object
    {
        private string _name = "";
        internal bool destroyed;

        public Object()
        {
            if (!Host.quiet) Host.objects.Add(this);
        }

        public virtual string name { get { return _name; } set { _name = value; } }

        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position); }

        public static void Destroy(Object obj) { Host.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.Root.sceneIndex = Host.DontDestroyScene;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            if (typeof(GameObject).IsAssignableFrom(typeof(T)))
                return (T)(Object)Host.gameObjects.Find(g => g.activeInHierarchy && !g.IsAsset);
            foreach (var c in Host.components)
                if (c is T t && c.gameObject.activeInHierarchy && !c.gameObject.IsAsset) return t;
            return null;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }
}
