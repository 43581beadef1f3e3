// Plain stand-in for Unity's value types, components and UI (not the engine): each keeps the state that
// the scripts set so that the host can show it. Nothing is rendered or played.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray { }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class UnityException : Exception { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>
        /// Returns the position unchanged, unlike Unity, which maps screen to world through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Animator : Behaviour
    {
        public string state = "";
        /// <summary>
        /// Only records the state name; unlike Unity, nothing is animated.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying;
        /// <summary>
        /// Play only sets isPlaying, which stays true while time never advances, unlike Unity,
        /// where a clip ends and its time moves.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class LineRenderer : Component
    {
        public Material material = new Material();
        public readonly List<Vector3> positions = new List<Vector3>();

        public void SetVertexCount(int count)
        {
            while (positions.Count < count)
                positions.Add(default);
            positions.RemoveRange(count, positions.Count - count);
        }

        /// <summary>An index past the count is ignored, as the engine only logs it.</summary>
        public void SetPosition(int index, Vector3 position)
        {
            if (index < positions.Count)
                positions[index] = position;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Mask : Behaviour { }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public UnityEvent onValueChanged = new UnityEvent();
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        internal override Component CopyTo(GameObject g)
        {
            var b = (Button)base.CopyTo(g);
            b.onClick = onClick.Copy();
            return b;
        }
    }
}
