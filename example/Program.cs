// The start: does Unity's part for the game in src/ on the engine stand-in. It makes what the
// first scene keeps across scenes, registers the scenes built in code (Scenes.cs), runs the frames
// and passes on the commands typed on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    /// <summary>Starts the game: the first scene's objects and frames, then the menu.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Application.identifier = "com.examplestudio.policechase";
        Application.productName = "Police Chase";
        Engine.RegisterScene("Menu", Scenes.Menu);
        Engine.RegisterScene("Loading", Scenes.Loading);
        Engine.RegisterScene("GamePlay", Scenes.GamePlay);
        Engine.Build(Scenes.FirstScene);
        // The first scene shows while the settings load.
        Engine.Step();
        Engine.Step();
        SceneManager.LoadScene("Menu");
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Runs one command, then frames: one, or as many as `wait` asks for.</summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (verb)
        {
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) { Say("wait takes seconds"); return; }
                for (int i = Math.Max(1, (int)Math.Round(seconds * Engine.FrameRate)); i > 0; i--) Engine.Step();
                return;
            case "click": Click(rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)); break;
            case "enter": Enter(rest); break;
            case "key":
                if (Enum.TryParse(rest, true, out KeyCode key)) Engine.PressKey(key);
                else Say("no key " + rest);
                break;
            case "answer": CaltaVoLibHandler.Instance.Answer(rest); break;
            case "resume":
                foreach (MonoBehaviour mb in Engine.Live().ToList()) Engine.Call(mb, "OnApplicationPause", false);
                foreach (MonoBehaviour mb in Engine.Live().ToList()) Engine.Call(mb, "OnApplicationFocus", true);
                break;
            case "install": CaltaVoLibHandler.Instance.Install(rest); break;
            case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
            case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
            case "show": Show(); break;
            default: Say("unknown command '" + line.Trim() + "'"); break;
        }
        Engine.Step();
    }

    static void Say(string message) { Console.WriteLine("[start] " + message); }

    /// <summary>As a UI button: calls METHOD, with its argument where given, on the component of the active object that has it.</summary>
    static void Click(string[] args)
    {
        if (args.Length < 2) { Say("click takes OBJECT METHOD [ARG]"); return; }
        GameObject target = GameObject.Find(args[0]);
        if (target == null) { Say("no active object " + args[0]); return; }
        if (target.GetComponent<AdsManager>() || target.GetComponents<MonoBehaviour>().Any(mb => mb.GetType().BaseType.IsGenericType && mb.GetType().BaseType.GetGenericTypeDefinition() == typeof(ServiceStandIn<>)))
        { Say(args[0] + " has no buttons: the game's scripts and the services' answers call it"); return; }
        MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(mb => Engine.Method(mb.GetType(), args[1])?.IsPublic == true);
        if (script == null) { Say(args[0] + " has no " + args[1]); return; }
        MethodInfo method = Engine.Method(script.GetType(), args[1]);
        ParameterInfo[] parameters = method.GetParameters();
        if (parameters.Length != (args.Length > 2 ? 1 : 0)) { Say(args[1] + " takes " + parameters.Length + " argument(s)"); return; }
        object value;
        try { value = parameters.Length == 0 ? null : Argument(args[2], parameters[0].ParameterType); }
        catch (FormatException) { Say(args[2] + " is not a " + parameters[0].ParameterType.Name); return; }
        Engine.Call(script, args[1], value);
    }

    static object Argument(string text, Type type)
    {
        if (type == typeof(Vector3))
        {
            float[] xyz = text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            if (xyz.Length != 3) throw new FormatException();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The player's car drives into the object's trigger.</summary>
    static void Enter(string name)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        GameObject target = GameObject.Find(name);
        Collider trigger = target ? target.GetComponent<Collider>() : null;
        if (trigger == null || !trigger.enabled) { Say("no active trigger " + name); return; }
        target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    }

    /// <summary>Every active object as its path, with its text, [off] where disabled, and the clips it plays.</summary>
    static void Show()
    {
        foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == null && g.activeSelf)) Show(go.transform, go.name);
        foreach (string label in GUI.labels) Console.WriteLine("[gui] " + label);
    }

    static void Show(Transform t, string path)
    {
        Text text = t.GetComponent<Text>();
        Button button = t.GetComponent<Button>();
        Image image = t.GetComponent<Image>();
        bool off = (button && !button.interactable) || (image && !image.enabled) || (text && !text.enabled);
        string clips = string.Concat(t.gameObject.GetComponents<AudioSource>().Where(a => a.isPlaying && a.clip).Select(a => " (plays " + a.clip.name + ")"));
        Console.WriteLine(path + (text ? " \"" + text.text + "\"" : "") + (off ? " [off]" : "") + clips);
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf) Show(child, path + "/" + child.name);
        }
    }
}
