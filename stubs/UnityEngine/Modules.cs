// Stand-in for the Unity engine (UnityEngine): time, input, screen, camera, sprites, 2D raycast, animator, audio, web and ping.
// Not Unity: no rendering, no physics beyond the point raycast, no sound.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public static class Time
    {
        internal static double now;
        /// <summary>
        /// Fixed at 0.02 for every frame in this stub, unlike Unity, where deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return (float)now; } }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Space, Return }

    public static class Input
    {
        // set by the player (example/) for one frame
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool mouseButtonDown;
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768 in this stub, unlike Unity, which gives the size of the actual
        /// window.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(); } }

        float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3(transform.position.x + (p.x / Screen.width * 2 - 1) * orthographicSize * Aspect,
                               transform.position.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3(((p.x - transform.position.x) / (orthographicSize * Aspect) + 1) / 2 * Screen.width,
                               ((p.y - transform.position.y) / orthographicSize + 1) / 2 * Screen.height, p.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y)));
            }
        }
    }

    public class BoxCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // a ray of zero direction from a point: the first enabled collider on the layers whose bounds hold the point
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // The direction and distance arguments are ignored here, so only colliders whose
            // bounds hold the origin are found, unlike Unity, which casts along the direction up
            // to the distance.
            Collider2D hit = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0 &&
                Math.Abs(origin.x - c.bounds.center.x) <= c.bounds.size.x / 2 && Math.Abs(origin.y - c.bounds.center.y) <= c.bounds.size.y / 2);
            return new RaycastHit2D { collider = hit };
        }
    }

    public static class LayerMask
    {
        // the layer names of the project's settings: Unity's own, then the user layers the player adds
        public static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static int NameToLayer(string layerName) { return layers.IndexOf(layerName); }
        public static int GetMask(params string[] layerNames) { return layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters;
        Dictionary<string, bool> Parameters { get { return parameters ?? (parameters = new Dictionary<string, bool>()); } }
        /// <summary>
        /// The trigger stays set until it is changed, unlike Unity, where a trigger resets once a
        /// transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { Parameters[name] = true; }
        public void SetBool(string name, bool value) { Parameters[name] = value; }
        public bool GetBool(string name) { return Parameters.TryGetValue(name, out bool value) && value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only a flag: isPlaying stays true until Stop, unlike Unity, where it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // a real HTTP GET of the address; it takes no game time: isDone waits for the answer
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Task<string> request;
        public WWW(string url) { request = client.GetStringAsync(url); }
        public bool isDone { get { return ((IAsyncResult)request).AsyncWaitHandle.WaitOne(6000); } }
        public string error { get { return isDone && !request.IsCompletedSuccessfully ? request.Exception.GetBaseException().Message : null; } }
        public override bool keepWaiting { get { return !isDone; } }
        public void Dispose() { if (request.IsCompleted) request.Dispose(); } // frees the wait handle isDone made
    }

    // a real ICMP ping of the address, taking no game time: isDone waits for the answer or the timeout;
    // time in whole milliseconds, -1 when no answer came
    public sealed class Ping
    {
        readonly Task reply;
        public int time { get; private set; } = -1;
        public bool isDone { get { return ((IAsyncResult)reply).AsyncWaitHandle.WaitOne(2000); } }

        public Ping(string address)
        {
            var watch = Stopwatch.StartNew();
            reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 1000).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully && t.Result.Status == System.Net.NetworkInformation.IPStatus.Success) time = (int)Math.Ceiling(watch.Elapsed.TotalMilliseconds);
            });
        }
    }
}
