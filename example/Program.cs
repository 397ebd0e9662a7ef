// The start: plays the engine's part for the scripts in src/. It builds the scenes as the scene
// files would hold them, loads scene 0, and turns each typed line into a button click, a script's
// write, a key press or a wait, then runs one frame and prints one status line.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each frame advances PlayerLoop's clock by this value times Time.timeScale. The wait command
    /// turns seconds into frames with it, so wait 2.8 runs 28 frames.
    /// </summary>
    public const float FrameTime = 0.1f;
    /// <summary>
    /// Kept here because PlayerLoop calls BuildScene back with only a scene index, and every scene
    /// built hands this id to its InitializeAds.
    /// </summary>
    private static string unityGameId;

    public static void Main(string[] args)
    {
        Run(Console.In, args.Length > 0 ? args[0] : "example-unityID");
    }

    public static void Run(TextReader input, string gameId)
    {
        // Must be set before Begin, because Begin loads scene 0 and calls BuildScene at once.
        unityGameId = gameId;
        // Set before any scene exists, so scripts that read these in Awake or Start see these
        // values.
        Application.identifier = "com.example.shooter";
        Application.companyName = "ExampleGames";
        // 26 scenes means build indexes 0 to 25, and SceneManager.LoadScene rejects any index
        // outside that range. Begin resets prefs, time scale, audio and quit, then builds scene 0,
        // but no Awake or Start has run yet.
        PlayerLoop.Begin(26, BuildScene);
        // This first frame wakes and starts scene 0's scripts and prints the first status line.
        Frame();
        string line;
        // quit is checked before each read, so once Application.Quit runs, no later line is read.
        while (!PlayerLoop.quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and # lines run no frame and print no status line.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            // A failing command still falls through to Frame, so every command line yields exactly
            // one status line.
            try
            {
                Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Reflection's Invoke wraps a script's exception in TargetInvocationException; the
                // inner one carries the script's own message.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
            Frame();
        }
    }

    /// <summary>
    /// Scene 0 is the menu, scenes 1 to 25 the levels; every object a script's field names sits on
    /// its own GameObject named as the field.
    /// </summary>
    private static void BuildScene(int index)
    {
        GameObject scene = new GameObject("Scene");
        InitializeAds ads = scene.AddComponent<InitializeAds>();
        // These fields are non-public, so reflection sets them. unityID gets the run's game id and
        // each other field gets "example-" plus its name, e.g. BannerId becomes example-BannerId.
        foreach (string id in new[] { "appId", "BannerId", "BannerId1", "InterstitialId", "unityID" })
        {
            typeof(InitializeAds).GetField(id, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, id == "unityID" ? unityGameId : "example-" + id);
        }
        scene.AddComponent<FireBaseAnalytics>();
        if (index == 0)
        {
            Wire(scene.AddComponent<MainmenuManager>());
            scene.AddComponent<forads>();
            return;
        }
        gamecontroler controller = scene.AddComponent<gamecontroler>();
        Wire(controller);
        // The player holder comes from Wire; FPSPlayer's Awake sets FPSPlayer.instance on the
        // scene's first frame.
        controller.player.AddComponent<FPSPlayer>().hitPoints = 100;
        controller.health.maxValue = 100;
        // The health panel and its poor-internet text start hidden, as nothing in Start hides them.
        controller.HealthPannel.SetActive(false);
        controller.poortext.SetActive(false);
    }

    private static void Wire(MonoBehaviour script)
    {
        // DeclaredOnly leaves out the inherited gameObject field. A GameObject field gets the
        // holder itself; any other field gets a component of its type added to the holder. The
        // holder's name is what the status line lists while it is active.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            GameObject holder = new GameObject(field.Name);
            field.SetValue(script, field.FieldType == typeof(GameObject) ? holder : holder.AddComponent(field.FieldType));
        }
    }

    private static void Execute(string[] words)
    {
        if (words[0] == "key")
        {
            // The press lasts one frame: RunFrame clears it after the coroutines run. An unknown
            // key name throws, and the error is printed.
            PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
            return;
        }
        if (words[0] == "wait")
        {
            // wait 0 runs no frames here, but the Frame after every command still runs one, so
            // wait 0 is exactly one frame and wait 2.8 is 29.
            for (int frame = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frame > 0; frame--)
            {
                PlayerLoop.RunFrame(FrameTime);
            }
            return;
        }
        string[] names = words[0].Split('.');
        // Searches the scripts' assembly and then the engine's, by simple name only. This is how
        // PlayerPrefs.SetInt and Toggle.isOn resolve.
        Type type = new[] { typeof(gamecontroler), typeof(MonoBehaviour) }.SelectMany(t => t.Assembly.GetTypes()).FirstOrDefault(t => t.Name == names[0]);
        // A button can also call a scene object itself, by its name: "Store.SetActive true".
        GameObject named = type == null ? PlayerLoop.objects.Find(o => o.name == names[0]) : null;
        // Rejects a word with no dot and a word with more than one dot.
        if ((type == null && named == null) || names.Length != 2)
        {
            throw new ArgumentException("Nothing is called " + words[0]);
        }
        type = type ?? typeof(GameObject);
        // A public field of the given name wins over a method with the same name.
        FieldInfo field = type.GetField(names[1]);
        if (field != null)
        {
            // An instance member goes to the named scene object, otherwise to the first live
            // behaviour of that type or a subclass.
            object holder = field.IsStatic ? null : named ?? (object)Live(type);
            if (words.Length == 3 && words[1] == "=")
            {
                // Words convert with the invariant culture, e.g. "true" becomes True and "20"
                // becomes 20f; the value is printed back after the assignment.
                field.SetValue(holder, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
            }
            Console.WriteLine(words[0] + " = " + field.GetValue(holder));
            return;
        }
        // Overloads are told apart only by argument count; among overloads with the same count,
        // the first one listed wins.
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Length == words.Length - 1);
        if (method == null)
        {
            throw new ArgumentException(type.Name + " has no field, nor method taking " + (words.Length - 1) + " arguments, called " + names[1]);
        }
        object target = method.IsStatic ? null : named ?? (object)Live(type);
        // PlayerPrefs.SetInt Load_Things 25 becomes the string "Load_Things" and the int 25.
        object[] arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        object result = method.Invoke(target, arguments);
        // StartCoroutine runs the routine to its first yield at once; PlayerLoop resumes it in
        // later frames.
        if (result is IEnumerator)
        {
            ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
        }
        else if (method.ReturnType != typeof(void))
        {
            Console.WriteLine(string.Join(" ", words) + " = " + result);
        }
    }

    private static MonoBehaviour Live(Type type)
    {
        // Load clears the behaviour list, so only the current scene's scripts can be found.
        MonoBehaviour live = PlayerLoop.Find(type);
        if (live == null)
        {
            throw new ArgumentException("No " + type.Name + " is live in scene " + Application.loadedLevel);
        }
        return live;
    }

    private static void Frame()
    {
        PlayerLoop.RunFrame(FrameTime);
        // Active objects are listed in creation order. activeInHierarchy here reflects only each
        // object's own flag.
        Console.WriteLine("[scene " + Application.loadedLevel + " | timeScale " + Time.timeScale + " | audio " + (AudioListener.pause ? "paused" : "on") + " | " + string.Join(" ", PlayerLoop.objects.Where(o => o.activeInHierarchy).Select(o => o.name)) + "]");
    }
}
