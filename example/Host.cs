// Example host: does the Unity engine's part for the game's scripts, on the engine stand-in in
// stubs/. It opens the garage, then reads typed events from standard input, one a line, plays them
// in the open scene and prints what a player would see change.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Watches = System.Collections.Generic.List<(UnityEngine.GameObject owner, string what, System.Func<string> read, string value)>;

public static class Host
{
    // The scene open now.
    public static string scene;

    public static void Main()
    {
        Open("Garage");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) { Console.WriteLine("> " + line); }
            Run(line);
        }
    }

    // Builds the named scene, if it is part of this project, and runs its first frame.
    static void Open(string sceneName)
    {
        Engine.sceneToLoad = null;
        scene = sceneName;
        Console.WriteLine(Scenes.Build(sceneName) ? "scene " + sceneName : "scene " + sceneName + " is not part of this project");
        Advance(Watch(), 1);
    }

    // Plays one typed event, then one frame (or the frames it asks for); a wrong line is answered.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) { return; }
        Watches before = Watch();
        string argument = words.Length > 1 ? words[1] : string.Empty;
        bool number = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        GameObject target = Find(argument);
        GameObject car = Engine.Objects.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy);
        int frames = 1;
        string error = null;
        bool clickNumber = int.TryParse(words.Length > 3 ? words[3] : null, out int n);
        if (words[0] == "click" && target != null && words.Length == (clickNumber ? 4 : 3) && target.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(words[2])?.GetParameters().Length == words.Length - 3))
        {
            target.SendMessage(words[2], clickNumber ? n : null);
        }
        else if (words[0] == "key" && Enum.TryParse(argument, out KeyCode key)) { Engine.PressKey(key); }
        else if (words[0] == "frames" && int.TryParse(argument, out frames) && frames > 0) { }
        else if (words[0] == "load" && argument != string.Empty) { SceneManager.LoadScene(argument); }
        else if (new[] { "enter", "hit", "roll", "drift" }.Contains(words[0]) && car == null) { error = "no player car in this scene"; }
        else if (words[0] == "enter" && target != null) { target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>()); }
        else if (words[0] == "hit" && argument != string.Empty)
        {
            // An obstacle with that tag, only for the collision.
            GameObject obstacle = new GameObject(argument) { tag = argument };
            car.SendMessage("OnCollisionEnter", new Collision(obstacle.AddComponent<Collider>()));
            UnityEngine.Object.Destroy(obstacle);
        }
        else if (words[0] == "roll" && number) { car.transform.eulerAngles = new Vector3(car.transform.eulerAngles.x, car.transform.eulerAngles.y, value); }
        else if (words[0] == "drift" && (number || argument == "off"))
        {
            RCCCarControllerV2 physics = car.GetComponent<RCCCarControllerV2>();
            physics.tireBurn = number;
            physics.speed = number ? value : physics.speed;
        }
        else { error = "not understood, skipped: " + line; }
        if (error != null) { Console.WriteLine(error); }
        else { Advance(before, frames); }
    }

    // Runs frames until a scene is loaded, prints what changed, and opens the loaded scene.
    static void Advance(Watches before, int frames)
    {
        for (int i = 0; i < frames && Engine.sceneToLoad == null; i++) { Engine.RunFrame(); }
        var changed = before.Where(w => w.read() != w.value).ToList();
        foreach (var w in changed)
        {
            // An object shown or hidden with its parent is not named again.
            if (w.what == "" && changed.Any(p => p.what == "" && ReferenceEquals(p.owner, w.owner.transform.parent?.gameObject))) { continue; }
            Console.WriteLine("  " + (w.owner is null ? "" : w.owner.name + " ") + w.what + (w.what == "" ? "" : ": ") + w.read());
        }
        if (Engine.sceneToLoad != null) { Open(Engine.sceneToLoad); }
    }

    // The object of that name, an active one first.
    public static GameObject Find(string objectName) => Engine.Objects.Where(o => o.name == objectName).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

    // What a player sees, read now, to be read again after the event.
    static Watches Watch()
    {
        Watches watches = new Watches();
        void Add(GameObject owner, string what, Func<string> read) => watches.Add((owner, what, read, read()));
        foreach (GameObject o in Engine.Objects)
        {
            Add(o, "", () => o.activeInHierarchy ? "shown" : "hidden");
            Add(o, "heading", () => Math.Round(o.transform.eulerAngles.y) + "°");
            o.GetComponents<Text>().ToList().ForEach(t => Add(o, "text", () => "\"" + t.text + "\""));
            o.GetComponents<Image>().ToList().ForEach(i => Add(o, "sprite", () => i.sprite is null ? "none" : i.sprite.texture.width + "x" + i.sprite.texture.height));
            o.GetComponents<AudioSource>().ToList().ForEach(a => Add(o, "siren", () => a.isPlaying ? "playing" : "stopped"));
            o.GetComponents<RCCCarCamera>().ToList().ForEach(c => Add(o, "follows", () => c.playerCar is null ? "nothing" : c.playerCar.name));
            o.GetComponents<bl_CameraOrbit>().ToList().ForEach(c => Add(o, "orbits", () => c.Target is null ? "nothing" : c.Target.name));
        }
        Add(null, "time scale", () => Time.timeScale.ToString(CultureInfo.InvariantCulture));
        Add(null, "sound", () => AudioListener.volume == 0 ? "off" : "on");
        return watches;
    }
}
