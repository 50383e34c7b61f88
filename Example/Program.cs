// Plays Unity's part for the game's scripts on the stand-in engine: builds each level's objects as
// its scene would hold them, runs the frame loop and takes typed clicks and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Levels
{
    // Makes the "script in Scene" that every other script finds, then asks for the main menu.
    public static void Start()
    {
        // Made before level 1 exists; Host.Frame keeps it across the first load only if a script
        // marks it DontDestroyOnLoad.
        new GameObject("Brain").AddComponent<BrainScript>();
        Host.LevelBuilder = Build;
        // Only queues the level; the next Host.Frame clears the objects that are not kept and
        // calls Build at its end.
        Application.LoadLevel(1);
    }

    public static void Build(int level)
    {
        if (level == 1) new GameObject("Menu").AddComponent<menu>();
        if (level == 2) new GameObject("CarSelection").AddComponent<CarSelection>();
        if (level == 3)
        {
            var list = new GameObject("CarList").AddComponent<carlist2>();
            // Prefabs stay out of the scene, so they run no scripts; Instantiate copies keep their
            // tag.
            list.CAR1 = Car("Car1", "player");
            list.CAR2 = Car("Car2", "player1");
        }
        if (level == 4)
        {
            var car = new GameObject("Car");
            // Added before BrakeLights, yet its Awake still finds it, because Awake runs only
            // after Build returns.
            car.AddComponent<CarController>();
            var lights = car.AddComponent<BrakeLights>();
            lights.light1 = Lamp("Lamp1");
            lights.light2 = Lamp("Lamp2");
        }
    }

    static Transform Car(string name, string tag)
    {
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        return prefab.transform;
    }

    static Transform Lamp(string name)
    {
        var lamp = new GameObject(name);
        // Inactive, so the lamps are not listed and run nothing until they are activated.
        lamp.SetActive(false);
        return lamp.transform;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // Arguments are key=value with an integer value, e.g. money=20, stored before any script
        // runs.
        foreach (var pair in args.Select(a => a.Split('=')))
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1], CultureInfo.InvariantCulture));
        Levels.Start();
        Print(Host.Frame());
        string line;
        // Ends at end of input or after a frame that called Application.Quit.
        while (!Host.Quitting && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line runs one frame with no click; click coordinates are pixels on the 960 x
            // 640 screen.
            if (words.Length == 0) Print(Host.Frame());
            else if (words.Length == 3 && words[0] == "click" && int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var x)
                     && int.TryParse(words[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out var y))
                Print(Host.Frame(new Vector2(x, y)));
            else if (line == "hold space") { Host.Hold(KeyCode.Space); Print(Host.Frame()); }
            else if (line == "release space") { Host.Release(KeyCode.Space); Print(Host.Frame()); }
            else Console.WriteLine("unknown command");
        }
        if (Host.Quitting) Console.WriteLine("quit");
    }

    static void Print(int? loadedLevel)
    {
        foreach (var line in Host.Readout) Console.WriteLine(line);
        Console.WriteLine("objects: " + string.Join(" ", Host.Objects));
        // Printed only for a frame that loaded a level; that frame's readout is still the previous
        // scene's drawing.
        if (loadedLevel != null) Console.WriteLine("level " + loadedLevel.Value.ToString(CultureInfo.InvariantCulture));
    }
}
