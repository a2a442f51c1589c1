// Stand-in for Unity's player loop, which the host drives: one Frame call runs one frame
// (Start, Update, then the coroutines and Invokes, on scaled time), PressKey presses a key for
// the next frame, and Reset clears every static state of the stand-ins between runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Wait> invokes = new List<Wait>();
        internal static readonly List<Wait> routines = new List<Wait>();
        static int frame;
        static KeyCode? pressed;

        public static void Frame(float seconds)
        {
            frame++;
            // deltaTime is exactly the Frame argument times timeScale, with no cap, whereas Unity
            // limits it to Time.maximumDeltaTime.
            Time.deltaTime = seconds * Time.timeScale;
            Input.down = pressed;
            pressed = null;
            var live = objects.ToList().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in live.Where(b => b.started && Runs(b))) Call(b, "Update", null);
            foreach (var w in routines.ToList()) w.Tick(routines);
            foreach (var w in invokes.ToList()) w.Tick(invokes);
            Input.down = null;
        }

        public static void PressKey(KeyCode key) { pressed = key; }

        public static void Reset()
        {
            foreach (var g in objects.ToList()) Object.Destroy(g);
            invokes.Clear();
            routines.Clear();
            pressed = Input.down = null;
            Time.timeScale = 1;
            Screen.sleepTimeout = 0;
            PlayerPrefs.DeleteAll();
            Application.Reset();
            admob.Admob.Reset();
            AppLovin.Reset();
            Heyzap.HeyzapAds.Reset();
            StartApp.StartAppWrapper.Reset();
            ChartboostExample.Reset();
            Advertisements.Advertisement.Reset();
            Prime31.FacebookAndroid.Reset();
        }

        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        internal static void Wake(GameObject go)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>().Where(b => !b.awoken)) Awake(b);
            foreach (var t in go.transform.Descendants().Skip(1).Where(t => t.gameObject.activeInHierarchy).ToList())
                foreach (var b in t.GetComponents<MonoBehaviour>().Where(b => !b.awoken)) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake", null);
        }

        // Calls the method of that name, private or not, as Unity calls its messages.
        internal static void Call(MonoBehaviour b, string name, object value)
        {
            var args = value == null ? new object[0] : new[] { value };
            var method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // An Invoke or a coroutine, waiting on scaled time.
        internal class Wait
        {
            readonly MonoBehaviour owner;
            readonly string method;
            readonly IEnumerator routine;
            float seconds;
            int startFrame = frame;

            public Wait(MonoBehaviour owner, string method, float seconds) { this.owner = owner; this.method = method; this.seconds = seconds; }
            public Wait(MonoBehaviour owner, IEnumerator routine, float seconds) { this.owner = owner; this.routine = routine; this.seconds = seconds; }

            public void Tick(List<Wait> list)
            {
                if (!owner || (routine != null && !owner.gameObject.activeInHierarchy))
                {
                    list.Remove(this);
                    return;
                }
                if (startFrame == frame || (seconds -= Time.deltaTime) > 0) return;
                if (routine == null || !Step()) list.Remove(this);
                if (routine == null) Call(owner, method, null);
            }

            public bool Step()
            {
                startFrame = frame;
                if (!routine.MoveNext()) return false;
                seconds = (routine.Current as WaitForSeconds)?.seconds ?? 0;
                return true;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// A plain field here: setting it only stores the value, while in Unity it changes the
        /// device's sleep behaviour.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? down;
        /// <summary>
        /// Only the one key passed to PressKey before this frame is ever down, whereas Unity
        /// reports every key pressed that frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, and only in memory until Reset, whereas Unity's PlayerPrefs also
        /// stores floats and strings and keeps them between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }
}
