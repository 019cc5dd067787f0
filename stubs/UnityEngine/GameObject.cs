// Stand-in for UnityEngine.GameObject: a named node of the scene (or of a prefab) holding a
// Transform and its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        private bool _activeSelf = true;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            EngineHost.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
            internal set { _activeSelf = value; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inScene
        {
            get { return !transform.root.gameObject.isPrefab && !destroyed; }
        }

        /// <summary>
        /// Components that had not woken because the object was inactive wake when it becomes
        /// active, as the engine does.
        /// </summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value) { return; }
            _activeSelf = value;
            // Deactivating sends nothing and activating sends only Awake; Unity also sends
            // OnDisable and OnEnable.
            if (value) { EngineHost.AwakeHierarchy(this); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            return AttachComponent(type, true);
        }

        internal Component AttachComponent(Type type, bool wake)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.Type) == null) { AttachComponent(req.Type, wake); }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (wake) { EngineHost.Awake(c); }
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault(c => !((Component)(object)c).destroyed);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().Where(c => !((Component)(object)c).destroyed).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Searches inactive objects too; Unity's form without includeInactive skips inactive
            // ones.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) { return c; }
            }
            return default(T);
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy) { return; }
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, includeInactive, result);
            }
        }
    }
}
