// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the lookups through the
// object, the enabled flag, Invoke, StartCoroutine and print.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        /// <summary>
        /// This walk returns the first match up the parents whether the objects are active or not,
        /// unlike Unity, which by default returns components on active GameObjects only.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Wait(this, methodName, time)); }

        public void StartCoroutine(IEnumerator routine)
        {
            var wait = new Engine.Wait(this, routine, 0);
            if (wait.Step()) Engine.routines.Add(wait);
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
