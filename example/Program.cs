// The start: plays the engine's and the scenes' part. Loads the named scene (Splash by default)
// after saving each KEY=VALUE as a PlayerPrefs int, then takes a tap on a UI control a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Register fills PlayerLoop.scenes, and LoadScene below looks a scene's builder up there by name,
// so this call has to come first.
Scenes.Register();
string scene = "Splash";
foreach (var arg in args)
{
    // An argument with exactly one '=' is a saved int, so "levels=2" stores 2 under "levels". Any
    // other argument, including "a=b=c", becomes the scene name, and the last one wins. int.Parse
    // throws on a value that is not an integer.
    var pair = arg.Split('=');
    if (pair.Length == 2)
    {
        PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
    }
    else
    {
        scene = arg;
    }
}
PlayerLoop.LoadScene(scene);
// The loop starts on an empty line, so its first pass only plays one second of the loaded scene.
// It stops once Quit sets Application.quit or ReadLine returns null at the end of input.
for (string line = ""; !Application.quit && line != null; line = Console.ReadLine())
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 1 && words[0] == "Escape")
    {
        // The key is held for one frame only, since RunFrame clears Input.held after each frame.
        Input.held.Add(KeyCode.Escape);
    }
    else if (words.Length > 0)
    {
        // The first word names a public method and the rest are its arguments. Every behaviour in
        // the scene with a method of that name and parameter count is called, so "ButtonClick 1"
        // calls LevelSelection.ButtonClick with "1" converted to its parameter type.
        var taps = PlayerLoop.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Select(b => (b, method: b.GetType().GetMethod(words[0])))
            .Where(t => t.method?.GetParameters().Length == words.Length - 1).ToList();
        foreach (var (behaviour, method) in taps)
        {
            method.Invoke(behaviour, method.GetParameters()
                .Select(p => Convert.ChangeType(words[1], p.ParameterType)).ToArray());
        }
        if (taps.Count == 0)
        {
            Console.WriteLine("No control here takes: " + line);
        }
    }
    // Every command is followed by a second of frames, so a scene load that a tap requests takes
    // place inside this call.
    Scenes.Play();
}

public static class Scenes
{
    public static void Register()
    {
        // Each builder makes only the objects its scripts read, and the GameObject constructor
        // adds each object to PlayerLoop.objects.
        PlayerLoop.scenes["Splash"] = () => Add<Splash>("Splash");
        PlayerLoop.scenes["MainMenu"] = MainMenu;
        // Five objects, Level1 to Level5, each get a Button and a Lock image as their first child,
        // which GetChild(0) reads back.
        PlayerLoop.scenes["LevelSelection"] = () => Add<LevelSelection>("LevelSelection").levels =
            Enumerable.Range(1, 5).Select(i =>
            {
                var level = new GameObject("Level" + i);
                level.AddComponent<Button>();
                Add<Image>("Lock" + i).transform.SetParent(level.transform);
                return level;
            }).ToArray();
        // busSelection builds no objects; loading it only records its name.
        PlayerLoop.scenes["busSelection"] = () => { };
        PlayerLoop.scenes["Loading"] = () =>
            Add<Loading>("Loading").admob = Add<GoogleMobileAdsDemoScript>("AdMob");
        PlayerLoop.scenes["1"] = () => Add<RaceBreakEvents>("RacePedal");
    }

    static void MainMenu()
    {
        var menu = Add<MenuEvents>("MenuEvents");
        menu.menus = new[] { "MainPanel", "SettingsPanel", "HowToPlayPanel", "ExitPanel" }
            .Select(name => new GameObject(name)).ToArray();
        menu.controls = new[] { "SteeringWheel", "SteeringButtons" }.Select(name => new GameObject(name)).ToArray();
        menu.upperPanel_units = Add<Text>("UpperPanelUnits");
        menu.transmission_text = Add<Text>("TransmissionText");
        menu.units_text = Add<Text>("UnitsText");
        var canvas = Add<CanvasScaler>("Canvas");
        // Tests expect the canvas at 80x48 after one frame, a tenth of this 800x480.
        canvas.referenceResolution = new Vector2(800, 480);
        canvas.gameObject.AddComponent<MyCanvasScaler>();
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Runs one second of game time in frames of 1/30 s, then prints the scene and the scripts'
    /// public static fields.
    /// </summary>
    public static void Play()
    {
        // Thirty frames of 1/30 s make one second, so coroutines that wait up to a second resume
        // within one Play.
        for (int frame = 0; frame < 30; frame++)
        {
            PlayerLoop.RunFrame(1f / 30);
        }
        foreach (var o in PlayerLoop.objects)
        {
            string state = o.activeSelf ? "active" : "inactive";
            if (o.GetComponent<Text>() is Text text) state += ", text " + text.text;
            if (o.GetComponent<Button>() is Button button) state += ", interactable " + button.interactable;
            if (o.GetComponent<Image>() is Image image) state += ", enabled " + image.enabled;
            if (o.GetComponent<CanvasScaler>() is CanvasScaler scaler) state += ", referenceResolution " + scaler.referenceResolution;
            Console.WriteLine($"  {o.name}: {state}");
        }
        // Splash's assembly is searched for every MonoBehaviour subclass, and their public static
        // fields are printed.
        foreach (var field in typeof(Splash).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)))
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)))
        {
            Console.WriteLine($"  {field.DeclaringType.Name}.{field.Name} = {field.GetValue(null)}");
        }
    }
}
