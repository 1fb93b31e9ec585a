// A plain stand-in for the Unity engine (Unity 4 API), not the engine: the values, the services and the immediate-mode
// GUI that the project calls. What the device would do (sound, vibration, loading a scene, the platform's leaderboard)
// prints one line, so a run can be read; the host sets the screen and the mouse, and reads what a frame drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public enum ScreenOrientation { LandscapeLeft }
    public enum AudioRolloffMode { Linear }
    public class HideInInspector : Attribute { }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }
    public class GUIStyle { public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
    public class GUIStyleState { public Color textColor; }

    public class SpriteRenderer : Component { public Sprite sprite; }
    public class TextMesh : Component { public string text; }

    public class AudioSource : Component
    {
        public AudioRolloffMode rolloffMode;
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("PlayOneShot " + clip.name + (AudioListener.pause ? " (unheard: AudioListener paused)" : ""));
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // The camera looks down the z axis at the world as it is laid out on screen.
    public class Camera : Component
    {
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    // A box about the object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // A ray down the z axis hits the first active object whose collider's box holds its x and y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject o in PlayerLoop.objects)
            {
                Collider box = o.GetComponent<Collider>();
                Vector3 at = o.transform.position;
                if (box != null && o.activeInHierarchy && Math.Abs(ray.origin.x - at.x) <= box.size.x / 2
                    && Math.Abs(ray.origin.y - at.y) <= box.size.y / 2)
                {
                    hitInfo.collider = box;
                    return true;
                }
            }
            return false;
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
        public static ScreenOrientation orientation;
    }

    // The host sets where the mouse is and whether its button went down this frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public static class Application
    {
        public static int loadedLevel;
        // The scene that LoadLevel asked for, -1 while none is: the host loads it.
        public static int levelToLoad = -1;

        public static void LoadLevel(int index)
        {
            loadedLevel = levelToLoad = index;
            Console.WriteLine("LoadLevel " + index);
        }
    }

    // Kept in memory for the run; the host can list the entries.
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> entries = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return entries.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }
        public static void SetInt(string key, int value) { entries[key] = value; }
        public static void SetFloat(string key, float value) { entries[key] = value; }
        public static void SetString(string key, string value) { entries[key] = value; }
        public static void Save() { }
    }

    // No art is shipped: every asset is a blank placeholder of the asked type, named by its path.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static int depth;
        // What the last frame drew, in order.
        public static readonly List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>();

        public static void Label(Rect position, string text) { drawn.Add(new KeyValuePair<string, Rect>("label " + text, position)); }
        public static void DrawTexture(Rect position, Texture image) { drawn.Add(new KeyValuePair<string, Rect>("texture " + image.name, position)); }

        // True when the mouse went down inside it; the press is then used up, so no later button takes it too.
        public static bool Button(Rect position, string text)
        {
            drawn.Add(new KeyValuePair<string, Rect>("button " + text, position));
            if (!Input.GetMouseButtonDown(0) || !position.Contains(Input.mousePosition))
                return false;
            Input.mouseDown = false;
            return true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // The platform's leaderboard, a sign-in service: not rebuilt, it prints that it was shown.
    public static class Social
    {
        public static void ShowLeaderboardUI() { Console.WriteLine("Leaderboard shown"); }
    }
}
