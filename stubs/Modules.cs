// Stand-in for the Unity engine's modules (not Unity's code): time, input, camera, prefs, the
// physics, audio, animation and UI components as plain values, and scene loading. Nothing is
// simulated, drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
        public static float timeScale = 1;
        internal static int frameCount { get; set; }
    }

    public enum KeyCode { Space, W, R }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Vector3 pointer;
        static Touch[] current = new Touch[0];
        static readonly Dictionary<KeyCode, int> keyDown = new Dictionary<KeyCode, int>();
        static readonly Dictionary<int, int> buttonDown = new Dictionary<int, int>(), buttonUp = new Dictionary<int, int>();
        static readonly HashSet<int> held = new HashSet<int>();

        /// <summary>The pointer; while a finger touches, the first touch, as Unity's mouse simulation gives it.</summary>
        public static Vector3 mousePosition => current.Length > 0 ? (Vector3)current[0].position : pointer;
        public static Touch[] touches => current;
        public static int touchCount => current.Length;

        public static bool GetKeyDown(KeyCode key) => keyDown.TryGetValue(key, out var f) && f == Time.frameCount;
        public static bool GetMouseButtonDown(int button) => buttonDown.TryGetValue(button, out var f) && f == Time.frameCount;
        public static bool GetMouseButton(int button) => held.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonUp.TryGetValue(button, out var f) && f == Time.frameCount;

        // For the host: each press or release counts on the next frame only.
        public static void SetPointer(Vector3 screenPosition) => pointer = screenPosition;
        public static void SetTouches(params Touch[] touches) => current = touches;
        public static void PressKey(KeyCode key) => keyDown[key] = Time.frameCount + 1;

        public static void HoldMouse(int button)
        {
            held.Add(button);
            buttonDown[button] = Time.frameCount + 1;
        }

        public static void ReleaseMouse(int button)
        {
            held.Remove(button);
            buttonUp[button] = Time.frameCount + 1;
        }

        internal static void Reset()
        {
            pointer = new Vector3(0, 0, 0);
            current = new Touch[0];
            keyDown.Clear();
            buttonDown.Clear();
            buttonUp.Clear();
            held.Clear();
        }
    }

    /// <summary>One fixed orthographic mapping: 100 pixels a unit, the camera at the centre of a 1920 × 1080 screen.</summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100, Width = 1920, Height = 1080;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Width / 2, (p.y - c.y) * PixelsPerUnit + Height / 2, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var c = transform.position;
            return new Vector3((s.x - Width / 2) / PixelsPerUnit + c.x, (s.y - Height / 2) / PixelsPerUnit + c.y, s.z + c.z);
        }
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        internal static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>IMGUI is not rebuilt: no button is ever clicked.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text) => false;
    }

    public enum RigidbodyType2D { Dynamic, Kinematic }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public float mass = 1, gravityScale = 1;

        /// <summary>An impulse changes the velocity by force / mass; a force acts for one 0.02 s physics step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : 0.02f);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>What the host hands to OnCollisionEnter2D and OnCollisionStay2D.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class FixedJoint2D : Joint2D { }

    public class HingeJoint2D : Joint2D { }

    public class SpriteRenderer : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex };
    }
}

namespace UnityEngine.Audio
{
    /// <summary>A placeholder, so that the scripts' using compiles.</summary>
    public class AudioMixer : Object { }
}
