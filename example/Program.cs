// The start: plays the host's part. It registers the Menu, Game and Shop scenes with the stand-in
// engine, opens Menu, runs the frames (60 a second) and takes the player's commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by the quit command and by Application.quitting; the input loop in Main and the frames
    /// in Wait both stop on it.
    /// </summary>
    public static bool quit;

    static Program()
    {
        // Wiring the event once, in the static constructor, lets a script's Application.Quit end
        // the input loop after the current command, so Main still reaches the save.
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        // Prefs load before any scene is built, so the scenes' scripts see the saved values; with
        // no argument the file is PlayerPrefs.txt.
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        Open();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Command(line);
        PlayerPrefs.Save();
    }

    // Opens the first scene, as a Unity build does.
    public static void Open()
    {
        quit = false;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // LoadScene only marks Menu as pending, so the first frame runs on an empty scene and
        // builds Menu at its end; Step's second frame then gives Menu's scripts their Start and
        // first Update.
        Step();
    }

    // Runs a frame, and one more when it loaded a scene, so the new scene has started before the
    // player's next input.
    static void Step()
    {
        if (Engine.Frame())
            Engine.Frame();
    }

    public static void Command(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so "  tap
        // Play1 " gives tap and Play1, and a blank line gives no words.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : null;
        float number;
        // Only the second word is parsed, in the invariant culture, so tilt takes 0.5 and not 0,5;
        // with no second word TryParse fails and isNumber is false.
        bool isNumber = float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // A case whose when-guard fails falls through to default, so "tap" with no name or "wait
        // abc" prints the usage line.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "":
                break;
            case "tap" when name != null:
                Tap(name);
                break;
            case "press" when name != null:
                Hold(name, true);
                break;
            case "release" when name != null:
                Hold(name, false);
                break;
            case "tilt" when isNumber:
                Input.acceleration = new Vector3(number, 0f, 0f);
                break;
            case "wait" when isNumber:
                Wait(number);
                break;
            case "show":
                Show();
                break;
            case "quit":
                quit = true;
                break;
            default:
                Console.WriteLine("commands: tap NAME, press NAME, release NAME, tilt X, wait SECONDS, show, quit");
                break;
        }
    }

    // Clicks the named button if it is shown and can be pressed, then runs a frame.
    public static void Tap(string name)
    {
        // Names repeat, as the two GoMenu buttons in Game show, so every button with the name is
        // collected and the first one that is shown and interactable is clicked.
        Button[] buttons = Engine.sceneObjects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).Where(b => b != null).ToArray();
        Button shown = buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy);
        Button ready = buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy && b.interactable);
        // Hold buttons carry no click calls, so they are turned away here toward press and
        // release.
        if (Scenes.holds.ContainsKey(name) && Scenes.holds[name].button != null)
            Console.WriteLine(name + " is held: press " + name + ", later release " + name);
        else if (buttons.Length == 0)
            Console.WriteLine("no button " + name + " in " + Engine.scene);
        else if (shown == null)
            Console.WriteLine(name + " is not shown");
        else if (ready == null)
            Console.WriteLine(name + " can't be pressed");
        else
        {
            ready.onClick.Invoke();
            Step();
        }
    }

    // Holds down (or lets go of) Left, Right, Gas or Brake, then runs a frame.
    public static void Hold(string name, bool down)
    {
        Scenes.Hold hold;
        // A hold left from an earlier Game points at a destroyed button, which compares equal to
        // null and is reported missing; release skips the shown check so a hidden button can still
        // be let go.
        if (!Scenes.holds.TryGetValue(name, out hold) || hold.button == null)
            Console.WriteLine("no button " + name + " to hold in " + Engine.scene);
        else if (down && !hold.button.activeInHierarchy)
            Console.WriteLine(name + " is not shown");
        else
        {
            (down ? hold.down : hold.up).Invoke();
            Step();
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds times 60, rounded: wait 0.5 runs 30 frames, and wait 0.005
        // rounds 0.3 down to none; no extra frame follows a scene load here.
        for (int frame = 0; frame < Math.Round(seconds * 60f) && !quit; frame++)
            Engine.Frame();
    }

    public static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject shown in Engine.sceneObjects.Where(o => o.activeInHierarchy))
        {
            Renderer renderer = shown.GetComponent<Renderer>();
            if (renderer != null)
            {
                Vector3 p = shown.transform.position;
                float z = shown.transform.rotation.eulerAngles.z;
                float alpha = renderer.material.color.a;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at ({1:0.00}, {2:0.00}){3}{4}", shown.name, p.x, p.y,
                    z != 0f ? " z " + z.ToString(CultureInfo.InvariantCulture) : "", alpha != 1f ? " alpha " + alpha.ToString(CultureInfo.InvariantCulture) : ""));
            }
            Text text = shown.GetComponent<Text>();
            if (text != null)
                Console.WriteLine("  " + shown.name + ": " + text.text);
            Button button = shown.GetComponent<Button>();
            if (button != null)
                Console.WriteLine("  [" + shown.name + "]" + (button.interactable ? "" : " can't be pressed"));
        }
        if (CarController.instance != null)
        {
            // The three sources are read by index as engine, boost and brake, the order in which
            // Scenes.Game adds them to each car.
            AudioSource[] sounds = CarController.instance.GetComponents<AudioSource>();
            string[] names = { "engine", "boost", "brake" };
            string playing = string.Join(", ", names.Where((n, i) => sounds[i].isPlaying));
            Console.WriteLine(AudioListener.pause ? "  sound off" : "  sounds: " + (playing == "" ? "none" : playing));
        }
    }
}
