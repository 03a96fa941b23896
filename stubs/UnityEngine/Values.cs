// Stand-in for the Unity engine (not Unity itself): vectors, colours, time, screen, input and the
// small services the game touches, with only the members that are called.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float LerpAngle(float a, float b, float t)
        {
            float d = ((b - a) % 360 + 360) % 360;
            return a + (d > 180 ? d - 360 : d) * Clamp01(t);
        }
    }

    public static class Random
    {
        static System.Random r = new System.Random();
        public static int Range(int min, int max) => min < max ? r.Next(min, max) : min;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 center => new Vector2(x + width / 2, y + height / 2);
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public static class Time
    {
        public static float time, deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Screen size stays at 1280 by 720 unless code assigns it, whereas Unity reports the real
        /// display or window.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host fills keys and touches for one frame; the player loop empties them.</summary>
    public static class Input
    {
        public static List<string> keys = new List<string>();
        public static List<Touch> touches = new List<Touch>();
        public static bool GetKeyDown(string name) => keys.Contains(name);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int i) => touches[i];
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public enum AnimationBlendMode { Blend, Additive }

    public class AnimationState
    {
        public float speed = 1;
        public int layer;
        public AnimationBlendMode blendMode;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        /// <summary>
        /// An unknown clip name gets a new AnimationState here, whereas Unity's indexer returns
        /// null for it.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        /// <summary>
        /// Play, CrossFade and CrossFadeQueued here only record the clip name and nothing animates.
        /// CrossFadeQueued switches at once, whereas Unity starts that clip only after the playing
        /// ones finish.
        /// </summary>
        public void Play(string name) => playing = name;
        public void CrossFade(string name) => playing = name;
        public void CrossFadeQueued(string name) => playing = name;
    }

    public class Material
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetColor(string name, Color c) => colors[name] = c;
        public Color GetColor(string name) => colors[name];
        public void SetTexture(string name, Texture t) => textures[name] = t;
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>The sign-in service's plain stand-in: nobody is ever signed in.</summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public static void ReportScore(long score, string board, Action<bool> callback) => callback(false);
    }

    public class LocalUser
    {
        public bool authenticated;
        public void Authenticate(Action<bool> callback) => callback(false);
    }
}
