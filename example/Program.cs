// The start: builds the scene, switches it on and runs the player loop on the commands read
// from standard input (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Each simulated frame advances one thirtieth of a second, so "run 2" gives Math.Round(2 /
    /// (1/30f)) = 60 calls to Engine.Frame.
    /// </summary>
    const float FrameLength = 1f / 30;
    /// <summary>
    /// Set by the Application.quitting handler and checked before each line is read, so a quit from
    /// game code ends the loop after the current command.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Scene.Build();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // A failing command prints only its message and the loop goes on with the next line.
            try { Execute(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Execute(string line)
    {
        // At most three pieces: command, first argument, and the rest with its spaces kept, so
        // "call Obj Method a b" gives "call", "Obj" and "Method a b".
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "run":
                // With no argument this runs one second (30 frames); invariant culture makes "0.5"
                // parse the same in every locale.
                Run(arg == null ? 1 : float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "press":
                var button = Active<Button>(arg) ?? throw new ArgumentException("no active button " + arg);
                UiManager.Instance.FncBtnPress(button);
                break;
            case "level":
                // The argument is the ButtonId, counted from 0, so "level 0" picks Btn_Level1;
                // First throws when no button matches, and the button's interactable flag is not
                // checked.
                var level = Object.FindObjectsOfType<ButtonIdHandler>().First(b => b.ButtonId == int.Parse(arg));
                UiManager.Instance.FnLevelBtnPress(level.transform);
                break;
            case "call":
                // With only an object name, words[2] is out of range and the command fails.
                Call(arg, words[2]);
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(arg));
                break;
            case "send":
                // Every object gets the message; an optional third word is parsed as a bool and
                // passed along, otherwise null is passed.
                foreach (var t in Object.FindObjectsOfType<Transform>())
                    t.gameObject.SendMessage(arg, words.Length > 2 ? bool.Parse(words[2]) : null);
                break;
            case "pref":
                // PlayerPrefs.GetInt gives 0 for a key that was never set.
                Console.WriteLine(arg + " = " + PlayerPrefs.GetInt(arg));
                break;
            case "inspect":
                Inspect(arg);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    public static void Run(float seconds)
    {
        // Very small values round to zero frames: 0.01 s gives Math.Round(0.3) = 0.
        for (int i = 0; i < Math.Round(seconds / FrameLength); i++) Engine.Frame(FrameLength);
    }

    static T Active<T>(string name) where T : Component
    {
        // When several components share the name, the first one found wins.
        return Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name);
    }

    // A public method of a component on the named object, as a UnityEvent calls it.
    static void Call(string objectName, string rest)
    {
        var parts = rest.Split(' ', 2);
        var go = GameObject.Find(objectName) ?? throw new ArgumentException("no active object " + objectName);
        foreach (var component in go.GetComponents<MonoBehaviour>())
        {
            // The rest holds a method name and at most one argument text, so parts.Length - 1 is 0
            // or 1; only public methods with no parameters or with exactly one parameter can
            // match, and the first component with a match is used.
            var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[0] && m.GetParameters().Length == parts.Length - 1);
            if (method == null) continue;
            var args = method.GetParameters().Select(p => Argument(p.ParameterType, parts[1])).ToArray();
            var result = method.Invoke(component, args);
            // An IEnumerator result is started as a coroutine on the same component; otherwise its
            // body, such as ScManager.FnGameComplete, would never run.
            if (result is IEnumerator routine) component.StartCoroutine(routine);
            return;
        }
        throw new ArgumentException("no method " + parts[0] + " on " + objectName);
    }

    static object Argument(Type type, string text)
    {
        // Transform and Button arguments are object names looked up with GameObject.Find; other
        // types are converted from text, for example "3" to an int or "true" to a bool.
        if (type == typeof(Transform)) return GameObject.Find(text).transform;
        if (type == typeof(Button)) return GameObject.Find(text).GetComponent<Button>();
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Inspect(string name)
    {
        foreach (var t in Object.FindObjectsOfType<Transform>().Where(t => t.name == name))
            foreach (var component in t.GetComponents<Component>())
            {
                // GetFields without flags lists only public fields.
                var fields = component.GetType().GetFields().Select(f => f.Name + "=" + Describe(f.GetValue(component)));
                Console.WriteLine(name + " " + component.GetType().Name + ": " + string.Join(", ", fields));
            }
    }

    static string Describe(object value)
    {
        // Strings are excluded here so that they print whole rather than as characters; nested
        // lists print as nested brackets.
        if (value is IEnumerable list && !(value is string))
            return "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    // What is on the screen: panels, texts, stars, slider and scrollbar, time scale and sounds.
    static void Show()
    {
        var panels = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("Pnl_")).Select(t => t.name);
        Console.WriteLine("panels: " + string.Join(", ", panels));
        foreach (var text in Object.FindObjectsOfType<Text>()) Console.WriteLine(text.name + ": " + text.text);
        foreach (var text in Object.FindObjectsOfType<TMP_Text>()) Console.WriteLine(text.name + ": " + text.text);
        // This lists every Image found, not only the star images, each with its enabled state.
        var stars = Object.FindObjectsOfType<Image>().Select(i => i.name + (i.enabled ? " on" : " off"));
        Console.WriteLine("stars: " + string.Join(", ", stars));
        foreach (var slider in Object.FindObjectsOfType<Slider>()) Console.WriteLine(slider.name + ": " + slider.value + "/" + slider.maxValue);
        foreach (var bar in Object.FindObjectsOfType<Scrollbar>()) Console.WriteLine(bar.name + ": " + bar.value.ToString("F2", CultureInfo.InvariantCulture));
        var sounds = Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name);
        Console.WriteLine("timeScale: " + Time.timeScale + "; sounds: " + string.Join(", ", sounds));
    }
}
