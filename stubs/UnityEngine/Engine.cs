// Stand-in for the Unity engine's small services that src/ calls: time, log, screen, GUI labels,
// level loading, input, and bare renderer and audio types. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
    }

    public class AudioClip : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public static class Time
    {
        /// <summary>Every frame is one fixed step.</summary>
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    /// <summary>The engine's log goes to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 800; }
        }

        public static int height
        {
            get { return 600; }
        }
    }

    public static class GUI
    {
        /// <summary>Hands the text to the host, which shows the labels of the last frame.</summary>
        public static void Label(Rect position, string text)
        {
            Host.Labels.Add(text);
        }
    }

    public static class Application
    {
        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Host.LoadAtEndOfFrame(name);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>Answers what the host holds for the frame: axes by name, buttons and keys by name.</summary>
    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> heldLastFrame = new HashSet<string>();

        /// <summary>Sets the axes and the buttons and keys held from the next frame on; all others
        /// read 0 and up.</summary>
        public static void Hold(IDictionary<string, float> axisValues, IEnumerable<string> names)
        {
            axes = new Dictionary<string, float>(axisValues);
            held = new HashSet<string>(names);
        }

        internal static void EndFrame()
        {
            heldLastFrame = new HashSet<string>(held);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>True only on the first frame of a hold.</summary>
        public static bool GetButtonDown(string buttonName)
        {
            return held.Contains(buttonName) && !heldLastFrame.Contains(buttonName);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key.ToString());
        }
    }
}
