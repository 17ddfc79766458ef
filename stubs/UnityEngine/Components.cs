// Stand-in for Unity's built-in components and static services: Time, PlayerPrefs, Debug, Screen,
// Camera, Rigidbody, colliders, Animation, Animator, AudioSource, GUI and the attributes. Not Unity:
// nothing is rendered or heard, and physics is only velocity; hits come from the host (Engine.aim).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : Engine.deltaTime; } }
        public static float unscaledDeltaTime { get { return Engine.frameTime; } }
        /// <summary>
        /// Unsmoothed here, unlike Unity's average of recent frame times.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get { return (float)Engine.time; } }
        public static float unscaledTime { get { return (float)Engine.unscaledTime; } }
    }

    /// <summary>Kept in memory; Save writes them to the file named by PLAYERPREFS_FILE, else
    /// PlayerPrefs.txt in the user's local application data folder, read back at the next run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return values.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool lockCursor;
        /// <summary>
        /// The fullscreen argument is ignored, unlike Unity, which also sets the display mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Cursor { public static bool visible = true; }
    public static class Handheld { public static void Vibrate() { } }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientGroundColor, ambientSkyColor, ambientEquatorColor;
        public static bool fog;
    }

    public class Material : Object { }

    public static class Physics
    {
        /// <summary>
        /// Empty body: the two layers still collide, unlike Unity.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2) { }

        /// <summary>Reports the collider the host aims at (Engine.aim), if it is active.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            // Origin and direction are ignored, unlike Unity's cast along the ray, and the point
            // is the object's position rather than a point on its surface.
            if (!Engine.aim || !Engine.aim.isActiveAndEnabled) return false;
            hitInfo.collider = Engine.aim;
            hitInfo.point = Engine.aim.transform.position;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class Collision { public Collider collider; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic, freezeRotation;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, fieldOfView = 60;
        public static Camera main
        {
            get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        /// <summary>x and y from 0 to 1 across the view, z the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var q = transform.rotation;
            var p = new Quaternion(-q.x, -q.y, -q.z, q.w) * (position - transform.position);
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360) * p.z, w = h * Screen.width / Screen.height;
            return new Vector3(0.5f + p.x / w / 2, 0.5f + p.y / h / 2, p.z);
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
        string playing;
        public void AddClip(AnimationClip clip, string newName) { states[newName] = clip; }
        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }
        public void Stop() { playing = null; }
        /// <summary>
        /// A clip never ends by itself here: IsPlaying stays true until Stop or another Play,
        /// unlike Unity, where a clip that does not loop stops at its end.
        /// </summary>
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stays playing until Stop; in Unity a clip that does not loop ends by itself.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour { }
    public class Canvas : Behaviour { }
    public class ParticleSystem : Component { }
    public class MeshRenderer : Component { }
    public class TrailRenderer : Component { public float time = 5; }

    public enum TextAnchor { UpperLeft }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Kept in Engine.labels for the host to print.</summary>
        public static void Label(Rect position, string text, GUIStyle style) { Engine.labels.Add(text); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }
    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { }
    }
}
