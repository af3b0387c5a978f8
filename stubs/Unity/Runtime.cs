// Stand-in for the Unity engine, not Unity: input, time, log, application, animation and sound.
// Art and sound are blank placeholders with a name.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Space, Return, Escape, P, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    /// <summary>Set by the host: held keys, keys pressed this frame and the left mouse button.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseUp;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// Only "Jump", read from a held Space, can be true; any other name gives false in this
        /// stub, unlike Unity, which throws for an undefined button.
        /// </summary>
        public static bool GetButton(string buttonName) => buttonName == "Jump" && held.Contains(KeyCode.Space);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        internal static void EndFrame()
        {
            pressed.Clear();
            mouseDown = mouseUp = false;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime => EngineLoop.FrameTime * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            EngineLoop.Print("[log] " + message);
        }
    }

    public static class Application
    {
        internal static bool quitting;

        public static void Quit()
        {
            quitting = true;
            EngineLoop.Print("[app] Quit");
        }

        public static void OpenURL(string url)
        {
            EngineLoop.Print("[app] OpenURL " + url);
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            EngineLoop.Print("[anim] " + gameObject.name + ": " + name);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            EngineLoop.Print("[audio] " + (clip ? clip.name : "(aucun son)"));
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
