// Stand-in for the Unity engine: time, input, random numbers, application, JSON and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Scaled seconds since the host started; WaitForSeconds and Invoke count in it.
        /// </summary>
        internal static float tempo;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        A, D, E, F, H, Q, R, S, T, W, X, Y,
        Space, Escape, Keypad0, LeftShift,
        UpArrow, DownArrow, LeftArrow, RightArrow
    }

    /// <summary>
    /// The state the host sets: what is held, what went down this frame, the mouse and the wheel.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> teclasDesceram = new HashSet<KeyCode>();
        internal static readonly bool[] botoes = new bool[3];
        internal static readonly bool[] botoesDesceram = new bool[3];

        public static Vector3 mousePosition { get; internal set; }
        public static Vector2 mouseScrollDelta { get; internal set; }

        public static bool GetKey(KeyCode key) => teclas.Contains(key);
        public static bool GetKeyDown(KeyCode key) => teclasDesceram.Contains(key);
        public static bool GetMouseButton(int button) => botoes[button];
        public static bool GetMouseButtonDown(int button) => botoesDesceram[button];
    }

    public static class Random
    {
        static readonly System.Random gerador = new System.Random();

        /// <summary>
        /// The top is left out.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : gerador.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)gerador.NextDouble() * (maxInclusive - minInclusive);
        }

        /// <summary>
        /// A colour from random hue, saturation and value within the ranges, opaque.
        /// </summary>
        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Range(hueMin, hueMax) * 6f;
            float s = Range(saturationMin, saturationMax);
            float v = Range(valueMin, valueMax);
            float c = v * s;
            float x = c * (1f - MathF.Abs(h % 2f - 1f));
            float m = v - c;
            (float r, float g, float b) = (int)h switch
            {
                0 => (c, x, 0f),
                1 => (x, c, 0f),
                2 => (0f, c, x),
                3 => (0f, x, c),
                4 => (x, 0f, c),
                _ => (c, 0f, x)
            };
            return new Color(r + m, g + m, b + m);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder the host or a test gives the engine (Motor.PastaDeDados); made if missing.
        /// </summary>
        public static string persistentDataPath => Directory.CreateDirectory(Motor.PastaDeDados).FullName;

        public static void Quit()
        {
            Motor.Encerrado = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    /// <summary>
    /// Public fields are written and read, as Unity's JsonUtility does; the work is System.Text.Json's.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint });
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
