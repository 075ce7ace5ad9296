// Stand-in for the Unity engine (not Unity itself): application, assets, saved preferences and
// the built-in components that the game's scripts use. The speakers are a console: every sound
// that plays prints a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The save folder, as the host program is told.</summary>
        public static string persistentDataPath { get; set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The scene is swapped in one step at the end of the current Engine.Frame. Unity loads it
        /// in the background over later frames.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            Console.WriteLine("[scene] LoadLevelAsync " + levelName);
            Engine.LoadLevel(levelName);
            return new AsyncOperation();
        }
        public static void Quit()
        {
            Console.WriteLine("[app] Quit");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Reads the Resources folder shipped beside the game's assembly.</summary>
    public static class Resources
    {
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new Object[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(Load)
                .Where(systemTypeInstance.IsInstanceOfType).ToArray();
        }
        static Object Load(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (Path.GetExtension(file) == ".wav") return new AudioClip { name = name };
            return new TextAsset { name = name, text = File.ReadAllText(file) };
        }
    }

    public class TextAsset : Object { public string text { get; internal set; } }
    public class AudioClip : Object { }

    /// <summary>Kept in a file in persistentDataPath, written when a value changes.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != SaveFile)
            {
                loadedFrom = SaveFile;
                values = File.Exists(SaveFile) ? File.ReadAllLines(SaveFile).Select(l => l.Split('=', 2))
                    .Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
            return values;
        }
        static void Set(string key, string value)
        {
            if (Values().TryGetValue(key, out string old) && old == value) return;
            values[key] = value;
            File.WriteAllLines(SaveFile, values.Select(p => p.Key + "=" + p.Value));
        }
        public static int GetInt(string key, int defaultValue)
        {
            return Values().TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue)
        {
            return Values().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        /// <summary>Orthographic: orthographicSize world units from the centre to the top edge.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float unit = Screen.height / 2f / orthographicSize;
            return new Vector3(Screen.width / 2f + d.x * unit, Screen.height / 2f + d.y * unit, d.z);
        }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        void Say(string what, string sound, float vol)
        {
            Console.WriteLine("[audio] " + what + " " + sound + " volume " + vol.ToString("0.##", CultureInfo.InvariantCulture));
        }
        string Music { get { return clip != null ? clip.name : "music"; } }
        public void PlayOneShot(AudioClip clip, float volumeScale) { Say("PlayOneShot", clip.name, volumeScale); }
        public void Play() { Say("Play", Music, volume); }
        public void Pause() { Say("Pause", Music, volume); }
        public void Stop() { Say("Stop", Music, volume); }
    }

    public class Material { public int renderQueue; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing in this stub, whereas Unity sets the trigger parameter on the animator's
        /// controller.
        /// </summary>
        public void SetTrigger(string name) { }
    }
}
