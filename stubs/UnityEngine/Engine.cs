// Stand-in for the Unity engine (UnityEngine), not Unity itself: values, saved prefs, resources and
// the engine's own part (frames, clicks, reset) that only this stand-in offers to a host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>What the engine does around the scripts: frames, pointer clicks and a fresh start.</summary>
    public static class EngineStandIn
    {
        /// <summary>Pending Starts, then every live component's Update, with Time.deltaTime set.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            List<Behaviour> list = GameObject.all.SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in list.Where(b => b.live && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (Behaviour b in list.Where(b => b.live && b.started)) b.Call("Update");
        }

        public static void RunSeconds(float seconds, float frame = 0.02f)
        {
            for (int i = (int)Math.Ceiling(seconds / frame - 0.001f); i > 0; i--) Frame(frame);
        }

        /// <summary>Delivers a pointer click as Unity's EventSystem would.</summary>
        public static void Click(GameObject target)
        {
            if (!target.activeInHierarchy) return;
            MethodInfo onClick = typeof(IPointerClickHandler).GetMethod("OnPointerClick");
            // Only the target's own components are tried; Unity's EventSystem sends the click to
            // the nearest object up the hierarchy that has a click handler.
            foreach (Behaviour b in target.components.OfType<Behaviour>().Where(b => b.live && b is IPointerClickHandler).ToArray())
                Component.Invoke(onClick, b, new object[] { new PointerEventData() });
        }

        /// <summary>Releases the mouse over the object.</summary>
        public static void MouseUp(GameObject target)
        {
            foreach (Behaviour b in target.components.OfType<Behaviour>().Where(b => b.live).ToArray()) b.Call("OnMouseUp");
        }

        /// <summary>Destroys every object and clears PlayerPrefs, as a new player starting.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
            PlayerPrefs.DeleteAll();
            Time.deltaTime = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    /// <summary>Held in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object { }

    /// <summary>A device: the stand-in prints the clip that it plays.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only prints the clip name; Unity plays the sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("AudioSource plays " + clip.name); }
    }

    /// <summary>Loads from the Resources folder beside the built program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            string name = System.IO.Path.GetFileNameWithoutExtension(file);
            string ext = System.IO.Path.GetExtension(file);
            // Files come from disk beside the program, and any file other than .wav, .mp3 or .ogg
            // loads as a TextAsset; Unity loads built assets and gives each its own type, such as
            // a texture.
            if (ext == ".wav" || ext == ".mp3" || ext == ".ogg") return new AudioClip { name = name };
            return new TextAsset { name = name, text = File.ReadAllText(file) };
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese, Unknown }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Every Chinese locale gives Chinese, and any language but Japanese or English
                // gives Unknown; Unity reports ChineseSimplified or ChineseTraditional where the
                // platform allows and names many more languages.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh": return SystemLanguage.Chinese;
                    case "ja": return SystemLanguage.Japanese;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        /// <summary>
        /// A field here, so color.a can be set in place; in Unity color is a property, which
        /// returns a copy.
        /// </summary>
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
