// Stand-in for UnityEngine's Rigidbody, ForceMode, AudioSource, AudioClip, Canvas and the
// Inspector attributes; and for UnityEngine.UI, TMPro and UnityEngine.AI's NavMeshAgent.
using System;

namespace UnityEngine
{
    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // One physics step of Unity's default length (0.02 s) gives the acceleration.
        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force * 0.02f; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true here until Stop, whereas Unity clears it once a non-looping clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { Debug.Log("sound " + oneShot.name); }
    }

    public class Canvas : Behaviour { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { public bool interactable = true; }
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { }
    /// <summary>
    /// value is never clamped to maxValue here, unlike Unity's Slider.
    /// </summary>
    public class Slider : Behaviour { public float value, maxValue; }
    public class Scrollbar : Behaviour { public float value; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour { public string text; }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
