// Stand-in for UnityEngine.Object: Unity's null (a destroyed object equals null), Destroy,
// Instantiate (a copy of the whole object, its references into the original led to the copy)
// and the scene lookups, which see active objects only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object obj) { return !(obj is null) && !obj.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override string ToString() { return name; }

        /// <summary>
        /// Destruction takes effect at once here and sends no OnDisable or OnDestroy, whereas Unity
        /// destroys the object at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            // A destroyed component is only flagged and stays in its object's list, so
            // GetComponent can still return it, equal to null. Unity removes it.
            if (!(obj is GameObject go)) return;
            go.transform.SetParent(null);
            Engine.objects.Remove(go);
            foreach (var t in go.transform.Descendants())
            {
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components) c.destroyed = true;
            }
        }

        /// <summary>
        /// Does nothing here; in Unity it keeps the object through a scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                foreach (var f in Fields(c.GetType()))
                    f.SetValue(c, Relink(f.GetValue(c), map));
            if (copy.activeInHierarchy) Engine.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.SetParent(parent);
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones included,
                // whereas Unity's Instantiate copies serialized fields only.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            for (int i = 0; i < original.transform.childCount; i++)
                Copy(original.transform.GetChild(i).gameObject, copy.transform, map);
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static object Relink(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out var copy)) return copy;
            if (value is Object[] array)
            {
                var copied = (Object[])array.Clone();
                for (int i = 0; i < copied.Length; i++) copied[i] = (Object)Relink(copied[i], map);
                return copied;
            }
            return value;
        }
    }
}
