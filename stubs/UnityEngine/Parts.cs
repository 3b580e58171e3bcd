// Stand-in for the Unity engine (not Unity): the parts that only keep state, input, screen, assets, preferences and the web request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial;
        public Material material { get => own ??= new Material(); set => own = value; }

        /// <summary>Inside the main camera's view.</summary>
        public bool isVisible
        {
            get
            {
                var cam = Camera.main;
                if (cam == null) return false;
                Vector2 p = transform.position, c = cam.transform.position;
                float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
                return Math.Abs(p.x - c.x) <= w && Math.Abs(p.y - c.y) <= h;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text;
        public Color32 color;
        public float characterSize = 1;
        public Font font;
        public FontStyle fontStyle;
    }

    /// <summary>Keeps its parameters (a trigger reads as a set bool); nothing animates.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public float speed = 1;
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
    }

    public class Animation : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        internal int plays;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; plays++; }
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        internal int plays;
        public void Play() => plays++;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 10;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>The ray's origin is the world point under that pixel (orthographic).</summary>
        public Ray ScreenPointToRay(Vector3 pixel)
        {
            var c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Ray { origin = new Vector3(c.x + (pixel.x / Screen.width * 2 - 1) * w, c.y + (pixel.y / Screen.height * 2 - 1) * h, c.z) };
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
    }

    public class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public class Handheld
    {
        internal static int vibrations;
        /// <summary>There is no device: only counted.</summary>
        public static void Vibrate() => vibrations++;
    }

    /// <summary>Files under the game's Resources folder, copied beside the build: an image loads as a Sprite, a font as a Font.</summary>
    public class Resources
    {
        internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                var dir = Path.Combine(folder, Path.GetDirectoryName(path));
                var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                var ext = Path.GetExtension(file ?? "").ToLowerInvariant();
                asset = file == null ? null : ext == ".ttf" || ext == ".otf" ? new Font() : ext == ".png" || ext == ".jpg" ? (Object)new Sprite() : null;
                if (asset != null) asset.name = Path.GetFileNameWithoutExtension(file);
                loaded[path] = asset;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    /// <summary>Kept in memory; a missing key reads 0 or "".</summary>
    public class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));
        public void AddField(string name, int value) => AddField(name, value.ToString());
    }

    /// <summary>Posts the form with .NET's HttpClient, which honours the http_proxy setting; requests go out one at a time, in order.</summary>
    public class WWW
    {
        readonly Task task;
        public string text { get; private set; } = "";
        /// <summary>Null on success, else the failure's message.</summary>
        public string error { get; private set; }
        public bool isDone => task.IsCompleted;

        public WWW(string url, WWWForm form)
        {
            var content = new FormUrlEncodedContent(form.fields);
            var http = World.Http; // the world's own client: a reset disposes it, so a request left from an earlier world fails and reaches no later server
            task = World.requests = World.requests.ContinueWith(async _ =>
            {
                try
                {
                    var answer = await http.PostAsync(url, content);
                    var body = await answer.Content.ReadAsStringAsync();
                    if (answer.IsSuccessStatusCode) text = body;
                    else error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
            }).Unwrap();
        }
    }
}
