// Stand-in for UnityEngine.Object: the base of scene objects and assets, with the engine's
// "destroyed objects compare equal to null" rule, Instantiate, Destroy and the Find calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;
        internal bool destroyPending;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) { return an && bn; }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Returns only the name in this stub, while Unity's ToString adds the type in
            // parentheses, as in "Cube (UnityEngine.GameObject)".
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T result = (T)Clone(original);
            Transform t = result is GameObject go ? go.transform : ((Component)(Object)result).transform;
            t.position = position;
            t.rotation = rotation;
            return result;
        }

        /// <summary>
        /// Destroyed at the end of the frame, as the engine does; until then the object still
        /// compares unequal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) { EngineHost.QueueDestroy(obj); }
        }

        public static T FindObjectOfType<T>() where T : class
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only components on active GameObjects are gathered, so
        /// FindObjectsOfType&lt;GameObject&gt;() gives an empty array in this stub, while Unity
        /// returns the active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : class
        {
            List<T> result = new List<T>();
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy) { continue; }
                foreach (Component c in go.components)
                {
                    if (c is T t && !c.destroyed) { result.Add(t); }
                }
            }
            return result.ToArray();
        }

        private static Object Clone(Object original)
        {
            // An original that is neither a GameObject nor a Component, such as a Material, fails
            // this cast with an InvalidCastException here, while Unity's Instantiate copies it.
            GameObject root = original is GameObject g ? g : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, map);
                }
            }
            EngineHost.AwakeHierarchy(copy);
            return map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.activeSelf = source.activeSelf;
            go.layer = source.layer;
            go.tag = source.tag;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) { continue; }
                map[c] = go.AttachComponent(c.GetType(), false);
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                CopyHierarchy(child.gameObject, go.transform, map);
            }
            return go;
        }

        /// <summary>
        /// Copies what the engine serializes: public fields and [SerializeField] ones, not
        /// [NonSerialized]. References into the copied hierarchy point at the copies.
        /// </summary>
        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
                    if (serialized && IsSerializable(f.FieldType))
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) { return true; }
            if (t.IsArray) { return IsSerializable(t.GetElementType()); }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { return IsSerializable(t.GetGenericArguments()[0]); }
            // Any struct passes here and is copied, while Unity serializes a custom struct only
            // when it is marked [Serializable], so Unity's Instantiate does not copy other struct
            // fields.
            return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) { return value; }
            if (value is Object o) { return map.TryGetValue(o, out Object mapped) ? mapped : o; }
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { copy.SetValue(CopyValue(a.GetValue(i), map), i); }
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) { copy.Add(CopyValue(item, map)); }
                return copy;
            }
            object result = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, result, map);
            return result;
        }
    }
}
