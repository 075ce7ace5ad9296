// The host program: it does the Unity player's part on the engine's stand-in. It builds each scene
// in code (only the objects, components and field values that the scripts read), runs the frame
// loop in real time and takes typed commands. It holds no game logic: all rules stay in src/.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

static partial class Program
{
    /// <summary>
    /// Wait turns seconds into a frame count at this rate, and each frame advances the engine by
    /// 1/30 s; for example, "wait 0.5" runs Math.Round(15) = 15 frames.
    /// </summary>
    const int FramesPerSecond = 30;
    /// <summary>
    /// Main replaces this with the --server value before any scene is loaded, so Common hands that
    /// value to PhotonGame.
    /// </summary>
    static string server = "127.0.0.1:5055";
    /// <summary>
    /// Keyed by object identity rather than by any equality the type defines; Bind fills it and
    /// Click looks buttons up in it.
    /// </summary>
    static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>(ReferenceEqualityComparer.Instance);

    /// <summary>Options: --server HOST:PORT (127.0.0.1:5055) and --save FOLDER (a folder beside the program).</summary>
    static void Main(string[] args)
    {
        string save = Path.Combine(AppContext.BaseDirectory, "save");
        // Options are read in pairs, so a trailing option with no value is ignored, and an unknown
        // option skips its value along with it.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--server") server = args[i + 1];
            else if (args[i] == "--save") save = args[i + 1];
        }
        // The save folder must exist before scripts write there; CreateDirectory does nothing when
        // it is already present.
        Directory.CreateDirectory(save);
        Application.persistentDataPath = save;
        // Each scene name is registered with its builder before the first load, since
        // LoadScene("Login") needs the builder in place.
        Engine.AddScene("Login", Login);
        Engine.AddScene("GameMain", GameMain);
        Engine.AddScene("GamePlay", GamePlay);
        Engine.LoadScene("Login");
        string line;
        // Reading stops at end of input or once the engine asks to quit; lines are trimmed and
        // blank ones skipped.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            if (line.Trim().Length > 0) Command(line.Trim());
    }

    static void Command(string line)
    {
        // Callers rely on this echo to find where a command's output ends, as HostSession.Do does
        // with "> wait 0".
        Console.WriteLine("> " + line);
        // Splitting at the first space only keeps the rest whole, so "type hello world" appends
        // "hello world".
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse the same whatever the machine's locale.
                if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Wait(seconds);
                else Console.WriteLine("wait takes seconds");
                break;
            case "click": Click(rest); break;
            case "key":
                if (Enum.TryParse(rest, out KeyCode key)) Engine.PressKey(key);
                else Console.WriteLine("unknown key: " + rest);
                break;
            case "type":
                // Text goes to whichever object has the focus, which Click or UIInput.isSelected
                // set.
                UIInput input = UICamera.selectedObject ? UICamera.selectedObject.GetComponent<UIInput>() : null;
                if (input) input.value += rest;
                else Console.WriteLine("no input field is selected");
                break;
            case "slide":
                // The form is "slide NAME VALUE", so the name can hold no spaces; UISlider clamps
                // the value to 0..1.
                string[] parts = rest.Split(' ');
                GameObject found = Find(parts[0]);
                UISlider slider = found ? found.GetComponent<UISlider>() : null;
                if (slider && parts.Length > 1 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) slider.value = value;
                else Console.WriteLine("no slider: " + rest);
                break;
            case "show":
                Console.WriteLine("scene: " + Application.loadedLevelName);
                foreach (GameObject root in Engine.Roots()) Show(root.transform, 0);
                break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    /// <summary>Runs frames in real time at a fixed rate.</summary>
    static void Wait(float seconds)
    {
        var clock = Stopwatch.StartNew();
        // "wait 0" runs no frames and serves only as an output marker; "wait 0.1" runs 3 frames.
        int frames = (int)Math.Round(seconds * FramesPerSecond);
        for (int i = 1; i <= frames && !Engine.QuitRequested; i++)
        {
            Engine.Frame(1f / FramesPerSecond);
            // Frame i is due at i*1000/30 ms after the start; at frame 3 (due at 100 ms) with 70
            // ms gone, the loop sleeps 30 ms, and when frames run late it skips the sleep to catch
            // up rather than drift.
            int ahead = (int)(i * 1000.0 / FramesPerSecond - clock.ElapsedMilliseconds);
            if (ahead > 0) Thread.Sleep(ahead);
        }
    }

    /// <summary>The click that the object's button gives, as NGUI's does: the handler that the
    /// scene binds to it, and OnClick to its scripts. An object whose BoxCollider is off takes no click.</summary>
    static void Click(string name)
    {
        GameObject button = Find(name);
        if (!button) { Console.WriteLine("no active object named " + name); return; }
        BoxCollider collider = button.GetComponent<BoxCollider>();
        // Only a disabled collider blocks the click; an object with no BoxCollider still takes it.
        if (collider && !collider.enabled) { Console.WriteLine(name + " takes no click"); return; }
        // The object is selected before its handler runs, so handlers and a later "type" see it as
        // focused.
        UICamera.selectedObject = button;
        bool bound = clicks.TryGetValue(button, out Action handler);
        if (bound) handler();
        // A bound button may have no OnClick script, but an unbound one requires a receiver.
        button.SendMessage("OnClick", bound ? SendMessageOptions.DontRequireReceiver : SendMessageOptions.RequireReceiver);
    }

    static GameObject Find(string name)
    {
        // Search is depth-first, root by root, so when names repeat the first active match wins.
        return Engine.Roots().SelectMany(r => Active(r.transform)).FirstOrDefault(g => g.name == name);
    }

    static IEnumerable<GameObject> Active(Transform t)
    {
        // Returning here skips the whole subtree, so children of an inactive object are never
        // reached even when they are active themselves.
        if (!t.gameObject.activeSelf) yield break;
        yield return t.gameObject;
        for (int i = 0; i < t.childCount; i++)
            foreach (GameObject g in Active(t.GetChild(i))) yield return g;
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        // Indenting by two spaces per level lets HostSession.Block pick out an object's children
        // by their deeper indentation.
        string line = new string(' ', depth * 2) + t.gameObject.name;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        // Escaping newlines keeps each object on one output line; labels print even when disabled,
        // while sprites print only when enabled.
        if (label) line += " \"" + label.text.Replace("\n", "\\n") + "\"";
        if (sprite && sprite.enabled) line += " [" + sprite.spriteName + "]";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }

    // Scene building helpers.

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before SetActive, so the object joins the hierarchy before its own
        // active state is applied.
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static UILabel Label(string name, GameObject parent, string key = null)
    {
        UILabel label = Obj(name, parent).AddComponent<UILabel>();
        if (key != null) label.gameObject.AddComponent<LabelLocalization>().m_String = key;
        return label;
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName = "")
    {
        UISprite sprite = Obj(name, parent).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static GameObject Button(string name, GameObject parent)
    {
        GameObject button = Obj(name, parent);
        button.AddComponent<BoxCollider>();
        return button;
    }

    /// <summary>The handler that the scene binds to a button's click.</summary>
    static void Bind(GameObject button, Action handler) { clicks[button] = handler; }

    /// <summary>The main camera: its listener and its music, playing from the load.</summary>
    static void MainCamera()
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        AudioSource music = camera.AddComponent<AudioSource>();
        // First throws when no clip under Sounds is named BGM_Main, so the scene cannot build
        // without it.
        music.clip = (AudioClip)Resources.LoadAll("Sounds", typeof(AudioClip)).First(c => c.name == "BGM_Main");
        music.loop = true;
        music.Play();
    }

    /// <summary>What every scene has: the camera, the sound object's maker, the server session and
    /// the scene switch.</summary>
    static GameObject Common(GameObject root)
    {
        MainCamera();
        GameObject sounds = Obj("GameSounds");
        sounds.tag = "Sound";
        sounds.AddComponent<GameSounds>();
        // The same object marked here is then handed to CreatGameSounds as its m_GameSounds.
        Engine.MakePrefab(sounds);
        Obj("CreatGameSounds").AddComponent<CreatGameSounds>().m_GameSounds = sounds;
        Obj("PhotonGame").AddComponent<PhotonGame>().ServerAddress = server;
        UISwitchScene switcher = Obj("UISwitchScene", root).AddComponent<UISwitchScene>();
        // The black sprite hangs under SwitchRoot, which is itself a child of the switcher.
        switcher.m_UIroot = Obj("SwitchRoot", switcher.gameObject);
        switcher.m_blackSprite = Sprite("Black", switcher.m_UIroot, "black");
        return root;
    }
}
