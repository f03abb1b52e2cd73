// Stand-in for the Unity engine's value types, static services, assets and plain devices: enough for
// the game's scripts to run; sounds are recorded, nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0, -1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
    }

    /// <summary>A rotation kept as its Euler angles, each normalised to 0..360.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(Vector3 euler) =>
            new Quaternion { eulerAngles = new Vector3(Normalise(euler.x), Normalise(euler.y), Normalise(euler.z)) };

        static float Normalise(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color clear => new Color(0, 0, 0, 0);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        /// <summary>The shortest turn from current to target, in -180..180.</summary>
        public static float DeltaAngle(float current, float target)
        {
            float delta = ((target - current) % 360f + 360f) % 360f;
            return delta > 180f ? delta - 360f : delta;
        }

        public static float LerpAngle(float a, float b, float t) => a + DeltaAngle(a, b) * Clamp01(t);
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message);
        /// <summary>
        /// Errors go through the same Engine.Log call as plain messages, with nothing marking them
        /// as errors, unlike Unity, which logs them at error level.
        /// </summary>
        public static void LogError(object message) => Engine.Log(message);
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }

        /// <summary>
        /// Only sets Engine.QuitRequested and leaves the process running, unlike a Unity player
        /// build, which closes the application.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public enum KeyCode { None, A, D }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.pointer;

        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);

        /// <summary>
        /// Only button 0 is tracked, so other buttons always read false here, unlike Unity, which
        /// also reports the right and middle buttons; GetMouseButtonUp does the same.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.pointerDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.pointerUp;
    }

    /// <summary>
    /// Saved settings, kept in the JSON file that the PLAYERPREFS_FILE environment variable names
    /// (default: PlayerPrefs.json in the user's local application data folder). Every change is written
    /// at once.
    /// </summary>
    public static class PlayerPrefs
    {
        static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string f && f != ""
            ? f
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Load() =>
            System.IO.File.Exists(File)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
                : new Dictionary<string, JsonElement>();

        static void Store(string key, object value)
        {
            Dictionary<string, JsonElement> all = Load();
            if (key == null) all.Clear();
            else all[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) =>
            Load().TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;

        public static string GetString(string key) => GetString(key, "");

        public static string GetString(string key, string defaultValue) =>
            Load().TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;

        public static void SetInt(string key, int value) => Store(key, value);

        public static void SetString(string key, string value) => Store(key, value);

        public static void DeleteAll() => Store(null, null);

        /// <summary>
        /// Does nothing because Store already writes the file on every change; in Unity, Save is
        /// what writes changed settings to disk.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>Blank art: a named asset with nothing in it.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>Blank sound: a named asset with nothing in it.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : ICopiedState
    {
        public Color color { get; set; } = Color.white;

        object ICopiedState.Copy() => new Material { color = color };
    }

    public class MeshRenderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    /// <summary>Records what it plays; the names appear in the host's "show".</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop even for a clip that does not loop, unlike Unity, where
        /// it turns false once such a clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
            Engine.Played(clip);
        }

        public void Stop() => isPlaying = false;

        /// <summary>
        /// volumeScale is ignored and isPlaying is left as it was; Unity scales the shot's loudness
        /// by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Played(clip);
    }

    /// <summary>A box of the given size around the object's position; overlaps raise OnTriggerEnter.</summary>
    public class Collider : Component
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public EmissionModule emission => new EmissionModule(this);

        internal bool emitting;

        public void Play() => isPlaying = true;

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame, as the engine does.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}

namespace UnityEngine.EventSystems
{
    // Named in the scripts' usings only.
    internal static class EventSystemsNamespace { }
}

namespace UnityEngine.Networking
{
    // Named in the scripts' usings only.
    internal static class NetworkingNamespace { }
}
