// Stand-in for Unity's static services (UnityEngine): Time, PlayerPrefs (in memory), Debug, Application,
// Screen, Input (set by the host for a frame), GUI (buttons answer that frame's click), RenderSettings,
// WWW (a real HTTP GET) and the plain asset types. Not Unity.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Unlike Unity's read-only clock, these are plain fields, and nothing in this stub
        /// advances them.
        /// </summary>
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static T Get<T>(string key, T fallback) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : fallback; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        // The errors logged, for the host or a test to see.
        public static List<string> errors = new List<string>();
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { errors.Add(message + ""); Console.WriteLine("ERROR: " + message); }
    }

    public enum RuntimePlatform { WindowsEditor, OSXEditor, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Fixed at Android here, whereas Unity reports the platform that is actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string lastURL;
        public static bool quitting;
        public static void OpenURL(string url) { lastURL = url; Console.WriteLine("OpenURL " + url); }
        /// <summary>
        /// Only sets a flag and prints, whereas Unity's Quit shuts down a built player.
        /// </summary>
        public static void Quit() { quitting = true; Console.WriteLine("Quit"); }
        public static void LoadLevel(int index) { Host.LoadLevel(index); }
        public static int loadedLevel { get { return Host.loadedLevel; } }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }
    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 800 that anyone may assign, whereas Unity's read-only values follow the
        /// real display.
        /// </summary>
        public static int width = 1280, height = 800;
        public static bool lockCursor;
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static bool down, up;
        public static Vector3 mousePosition;
        public static Touch[] touches { get { return current; } }
        public static int touchCount { get { return current.Length; } }
        /// <summary>
        /// Only button 0 ever answers here; unlike Unity, the right and middle buttons always give
        /// false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        // The host's input for the next frame, in screen pixels from the bottom left.
        public static void SetTouches(params Touch[] touches) { current = touches; }
        public static void SetMouse(Vector3 position, bool buttonDown, bool buttonUp) { mousePosition = position; down = buttonDown; up = buttonUp; }
        internal static void EndFrame() { current = new Touch[0]; down = up = false; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class GUIStyle { }
    public class GUISkin { public GUIStyle[] customStyles = { new GUIStyle(), new GUIStyle() }; }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        /// <summary>
        /// Labels and textures draw nothing in this stub, unlike Unity's immediate-mode GUI.
        /// </summary>
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) { return Clicked(position); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(position); }

        // True when this frame's click lies in the rect, after GUI.matrix (GUI y runs downwards).
        static bool Clicked(Rect r)
        {
            if (!Input.GetMouseButtonUp(0)) return false;
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0f));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0f));
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return x >= a.x && x < b.x && y >= a.y && y < b.y;
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static Material skybox;
    }

    public class WWW : IDisposable
    {
        readonly Task<string> request;
        public WWW(string url) { request = Get(url); }
        static async Task<string> Get(string url)
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                HttpResponseMessage response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }
        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
        public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : request.IsCanceled ? "timed out" : null; } }
        // The request's client is already released when the answer arrives; nothing else is held.
        public void Dispose() { }
    }
}
