// Stand-in for the Unity engine: input, time, the console and the application. The host sets the
// input of each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, W, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    public static class Input
    {
        private static HashSet<string> held = new HashSet<string>();
        private static HashSet<string> heldBefore = new HashSet<string>();
        private static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        // The buttons and keys held in this frame, by name, and the axes' values.
        public static void SetFrame(IEnumerable<string> buttonsAndKeys, Dictionary<string, float> axisValues)
        {
            heldBefore = held;
            held = new HashSet<string>(buttonsAndKeys);
            axes = axisValues;
        }

        internal static void reset()
        {
            held.Clear();
            heldBefore.Clear();
            axes.Clear();
            mousePosition = new Vector3(0, 0, 0);
        }

        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !heldBefore.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && heldBefore.Contains(buttonName);
        /// <summary>
        /// Any axis name not given reads 0 here; Unity throws for an axis not defined in its input
        /// settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
        public static bool GetKeyUp(KeyCode key) => GetButtonUp(key.ToString());
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 for every frame here; Unity's deltaTime follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            hasQuit = true;
        }
    }

    public class SerializeField : Attribute { }
}
