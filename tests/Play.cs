using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example program's scenes as a player would.
static class Play
{
    // Opens the Menu from empty PlayerPrefs in a temporary file, with the given "key=value;..."
    // saved values. The Menu is opened first to leave the last test's scene, whose frames save.
    public static void Open(string prefs = "")
    {
        Program.Open();
        PlayerPrefs.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
        foreach (string pair in prefs.Split(';', StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        Input.acceleration = new Vector3();
        Program.Open();
    }

    // Starts a run with touch control.
    public static void Game(string prefs = "")
    {
        Open("acc=1;" + prefs);
        Program.Tap("Play1");
    }

    // Commands as typed, separated by '|'; returns what they print.
    public static string Do(string commands)
    {
        return Output(() =>
        {
            foreach (string command in commands.Split('|'))
                Program.Command(command);
        });
    }

    public static string Output(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string name)
    {
        return Engine.sceneObjects.First(o => o.name == name);
    }

    public static bool Shown(string name)
    {
        return Engine.sceneObjects.Any(o => o.name == name && o.activeInHierarchy);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static bool Pressable(string name)
    {
        return Find(name).GetComponent<Button>().interactable;
    }

    public static Vector3 Car
    {
        get { return CarController.instance.transform.position; }
    }

    // Puts a traffic car just ahead of the player's car and runs a few frames.
    public static GameObject Traffic()
    {
        GameObject prefab = Engine.sceneObjects.Select(o => o.GetComponent<RespawnCars>()).First(r => r != null).cars[0];
        GameObject traffic = UnityEngine.Object.Instantiate(prefab, new Vector3(Car.x, Car.y + 0.5f, 0f), Quaternion.identity);
        Program.Wait(0.1f);
        return traffic;
    }

    // Hides the traffic and the traffic prefabs, so long runs don't end by chance.
    public static void NoTraffic()
    {
        foreach (RespawnCars spawner in Engine.sceneObjects.Select(o => o.GetComponent<RespawnCars>()).Where(r => r != null))
            spawner.cars[0].SetActive(false);
        foreach (GameObject traffic in Engine.sceneObjects.Where(o => o.tag == "CarEnemy"))
            traffic.SetActive(false);
    }

    // Runs frames until the car has gone past y.
    public static void DriveTo(float y)
    {
        for (int frame = 0; frame < 6000 && Car.y <= y; frame++)
            Engine.Frame();
    }
}
