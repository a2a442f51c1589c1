// Stand-in for UnityEngine.GameObject: its components, its active state in the hierarchy, and
// Awake when it first becomes active there.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour b && activeInHierarchy) Engine.Awake(b);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>
        /// A name containing '/' is matched whole here, not followed as a path down the hierarchy
        /// as Unity's Find does.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A message that no component handles passes silently here, whereas Unity by default logs
        /// an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
        }
    }
}
