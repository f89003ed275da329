// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, Transform/RectTransform, Canvas, CanvasGroup.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>(bool includeInactive = false) { return gameObject.GetComponentInParent<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool awake;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                // Disabling calls nothing here, while Unity sends OnDisable; enabling sends
                // OnEnable only once the behaviour is awake.
                if (value && awake && !destroyed && gameObject.activeInHierarchy) EngineEnable();
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }

        internal virtual void EngineWake()
        {
            awake = true;
            if (_enabled) EngineEnable();
        }

        internal virtual void EngineEnable() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void EngineWake()
        {
            awake = true;
            Host.Call(this, "Awake");
            if (enabled && !destroyed && gameObject.activeInHierarchy) EngineEnable();
        }

        internal override void EngineEnable() { Host.Call(this, "OnEnable"); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            Host.Step(co);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in Host.coroutines) if (co.owner == this) co.done = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Only parent positions are added, and scale and rotation are ignored, while Unity
            // applies the parent's full transform.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            for (var t = p; t != null; t = t._parent) if (t == this) return;
            var world = position;
            bool was = gameObject.activeInHierarchy;
            gameObject.sceneIndex = gameObject.Root.sceneIndex;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            if (was != gameObject.activeInHierarchy) Host.ActiveChanged(gameObject, !was);
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            var list = _parent.children;
            list.Remove(this);
            // A root transform is left unchanged here, while Unity reorders it among the scene's
            // root objects.
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>
        /// Adds the position only, while Unity also applies rotation and scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + p; }

    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            get
            {
                var p = parent as RectTransform;
                float w = sizeDelta.x + (p == null ? 0f : (anchorMax.x - anchorMin.x) * p.rect.width);
                float h = sizeDelta.y + (p == null ? 0f : (anchorMax.y - anchorMin.y) * p.rect.height);
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }
    }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    /// <summary>
    /// Only MiddleCenter is defined, with Unity's value 4; Unity's enum has nine anchors.
    /// </summary>
    public enum TextAnchor { MiddleCenter = 4 }
}
