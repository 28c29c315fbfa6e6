// Game.cs: the start of the game outside Unity. It does the host's part: it builds each scene that the scripts
// ask for, as Unity's scene files would hold it, runs the frames on simulated time, and reads the player's
// typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Scene names as the scripts pass them to LoadScene, each with the script Build puts on that
    /// scene's root; a name not listed makes Build throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, Type> scenes = new Dictionary<string, Type>
    {
        { "MainMenu", typeof(MainMenu) },
        { "selection_scene", typeof(Selection_scene) },
        { "Selection_of_color", typeof(Selection_of_color) },
        { "Pressing_scene", typeof(pressing_scene) },
        { "Cutting_scene", typeof(cutting_scene) },
        { "stiching_scene", typeof(stiching_scene) },
        { "texture and belt scene", typeof(texture_and_button_scene) },
        { "dress_up", typeof(dressup_script) },
    };

    // The needle's frames in texture_and_button_scene, as many as its threadanimation steps through in 136 taps.
    static readonly Dictionary<string, int> frames = new Dictionary<string, int>
    {
        { "arrayOfNeedleAnimation1", 15 },
        { "arrayOfNeedleAnimation2", 36 },
        { "arrayOfNeedleAnimation3", 17 },
    };

    /// <summary>
    /// After a scene load Find gives back the same "fashion bg" only if DontDestroyOnLoad kept it,
    /// so music stops MainMenu adding a second BgSoundScript; "move" and "up" need a "down" first
    /// to set pressed.
    /// </summary>
    GameObject music, pressed;

    public Game()
    {
        Engine.Reset();
        // The hook must be set first: a load outside a frame builds its scene at once, and the
        // Frame after it runs MainMenu's Awake and Start.
        Engine.build = Build;
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    public static void Main()
    {
        var game = new Game();
        string line;
        // Stops at end of input or once Application.Quit sets Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            game.Command(line);
        }
    }

    public void Command(string line)
    {
        // Words split on single spaces, so two spaces make an empty word; a command short of words
        // throws, and Main does not catch it.
        var words = line.Split(' ');
        switch (words[0])
        {
            case "tap":
                // "tap B M 2 5" calls M(2, 5) on every script that has an M; an M without
                // parameters gets none.
                Tap(GameObject.Find(words[1]), words[2], words.Skip(3).Select(word => (object)int.Parse(word)).ToArray());
                break;
            case "wait":
                // Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames.
                for (int n = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); n > 0 && !Engine.quit; n--)
                {
                    Engine.Frame();
                }
                break;
            case "key":
                Engine.Hold(Enum.Parse<KeyCode>(words[1]));
                break;
            case "down":
                pressed = GameObject.Find(words[1]);
                // The Drag component, added if missing, gets its empty fields filled like a scene
                // script's before OnMouseDown.
                Prepare(pressed.GetComponent<Drag>());
                Mouse(words[2], words[3], "OnMouseDown");
                break;
            case "move":
                Mouse(words[1], words[2], "OnMouseDrag");
                break;
            case "up":
                pressed.SendMessage("OnMouseUp");
                break;
            case "touch":
                // "touch T name n" sends T n OnTriggerEnter calls, each from a new object named
                // and tagged with the word; n defaults to 1, and these objects stay until the next
                // scene load.
                for (int n = words.Length > 3 ? int.Parse(words[3]) : 1; n > 0; n--)
                {
                    var met = new GameObject(words[2]) { tag = words[2] };
                    met.AddComponent<SpriteRenderer>();
                    GameObject.Find(words[1]).SendMessage("OnTriggerEnter", met.AddComponent<BoxCollider>());
                }
                break;
            case "show":
                // Everything after "show " is the name, so it may hold spaces.
                Show(line.Substring(5));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // Each scene's root is named after it and holds its script; the root's child 1, "loading", is the loading panel.
    void Build(string scene)
    {
        // GetChild(1) makes placeholder children 0 and 1 on the new root.
        var root = new GameObject(scene);
        var panel = root.transform.GetChild(1).gameObject;
        panel.name = "loading";
        Add(root, scenes[scene]);
        if (scene == "MainMenu")
        {
            Add(root, typeof(exit_script));
            var bg = GameObject.Find("fashion bg");
            if (bg != music)
            {
                music = bg;
                Add(bg, typeof(BgSoundScript));
            }
        }
        if (scene == "stiching_scene")
        {
            Add(GameObject.Find("needle"), typeof(needel_script));
        }
        Add(panel, typeof(loading));
    }

    void Add(GameObject target, Type script)
    {
        Prepare((MonoBehaviour)target.AddComponent(script));
    }

    // What the inspector would set: the objects by their field names, and blank placeholder art.
    static void Prepare(MonoBehaviour script)
    {
        // Only public fields still null are filled, so values a script sets itself stay: a
        // GameObject field gets the object of its name, made if absent, a Sprite[] field seven
        // blank sprites.
        foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, GameObject.Find(field.Name));
            }
            if (field.FieldType == typeof(Sprite[]))
            {
                field.SetValue(script, Blank(field.Name, 7).ToArray());
            }
        }
        // Each of these fields must already hold a list; arrayOfNeedleAnimation2 gains sprites
        // "arrayOfNeedleAnimation2 0" to "arrayOfNeedleAnimation2 35".
        foreach (var field in script.GetType().GetFields().Where(f => frames.ContainsKey(f.Name)))
        {
            ((List<Sprite>)field.GetValue(script)).AddRange(Blank(field.Name, frames[field.Name]));
        }
    }

    static IEnumerable<Sprite> Blank(string name, int count)
    {
        // Numbered names let Show tell which frame is up: Blank("x", 3) gives "x 0", "x 1", "x 2".
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + " " + i });
    }

    static void Tap(GameObject button, string method, object[] number)
    {
        // GetComponent adds an enabled Button where none is, so a plain active object takes taps;
        // the method goes to every script of every object, not only the button's.
        if (button.activeInHierarchy && button.GetComponent<Button>().enabled)
        {
            foreach (var script in Engine.Scripts())
            {
                Engine.Call(script, method, number);
            }
        }
    }

    void Mouse(string x, string y, string message)
    {
        Input.mousePosition = new Vector3(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture), 0);
        pressed.SendMessage(message);
    }

    static void Show(string name)
    {
        var shown = GameObject.Find(name);
        var at = shown.transform.position;
        Console.WriteLine(name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + " at (" + Number(at.x) + ", " + Number(at.y) + ", " + Number(at.z) + ") turned " + Number(shown.transform.eulerAngles.z));
        // Skip(1) leaves out the Transform, always the first component.
        foreach (var component in shown.GetComponents<Component>().Skip(1))
        {
            Console.WriteLine("  " + State(component));
        }
    }

    static string State(Component component)
    {
        switch (component)
        {
            case SpriteRenderer art:
                return "SpriteRenderer " + (art.enabled ? "shown " : "hidden ") + art.sprite?.name + " alpha " + Number(art.color.a);
            case Playing playing:
                return component.GetType().Name + " " + (playing.isPlaying ? "playing" : "stopped");
            case Image image:
                return "Image fill " + Number(image.fillAmount);
        }
        // Animator and Collider have enabled fields apart from Behaviour's, so each is tried; a
        // component with none prints its type alone.
        bool? enabled = (component as Animator)?.enabled ?? (component as Collider)?.enabled ?? (component as Behaviour)?.enabled;
        return component.GetType().Name + (enabled == null ? "" : enabled == true ? " enabled" : " disabled");
    }

    static string Number(float value)
    {
        // Prints 0.5 with a dot in any locale.
        return value.ToString(CultureInfo.InvariantCulture);
    }
}
