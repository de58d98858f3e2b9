// Plain stand-in of the Unity engine for running the scripts in src/ here: input, time, log,
// application, scenes, cursor, sound, animation, camera, UI and attributes. Sounds and textures
// are blank placeholders with a name; what the game asks of the host is recorded in Host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { E, Space, Escape }

    public static class Input
    {
        /// <summary>
        /// An unset axis gives 0, and a set one gives its value at once. Unity smooths keyboard
        /// axes over frames and reports an axis name that is not set up as an error.
        /// </summary>
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetKeyDown(KeyCode key) => Host.Pressed.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Host.FrameSeconds * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.QuitAsked = true;
        public static void LoadLevel(string name) => Host.SceneAsked = name;
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Host.CursorTexture = texture;
    }

    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public void Play() => Host.Played.Add(clip);
        /// <summary>
        /// The delay is ignored here. Unity starts the clip after the given number of samples.
        /// </summary>
        public void Play(ulong delay) => Play();
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public class Camera : Component { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.SceneAsked = sceneBuildIndex.ToString();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Events.UnityEvent onClick = new();
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
