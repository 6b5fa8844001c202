// The host's part: registers the scenes, loads "Start" and reads commands from standard input,
// one a line (see README). End of input or Application.Quit ends the run.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Simulated length of one frame; "wait" turns seconds into a count of these frames.
    /// </summary>
    const float FrameSeconds = 0.02f;

    public static void Main()
    {
        // Start is loaded before any command is read; the loop ends at end of input or once a
        // command sets Engine.quit.
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.Load("Start");
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so a blank line leaves no words and reaches the null case.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null: return;
            // At most one argument is allowed, and it must parse as an int, so int.Parse below
            // cannot fail; "click Foo 3" passes { 3 } and "click Foo" passes an empty array.
            case "click" when w.Length == 2 || w.Length == 3 && int.TryParse(w[2], out _):
                Click(w[1], w.Skip(2).Select(int.Parse).Cast<object>().ToArray());
                return;
            // Enum.TryParse also takes a number, so "key 1" means Escape; None is refused.
            case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key) && key != KeyCode.None:
                Engine.Frame(FrameSeconds, key);
                return;
            case "wait" when w.Length == 2 && float.TryParse(w[1], out float seconds):
                // Seconds are rounded to whole frames, e.g. "wait 4.9" gives 245 frames; zero or
                // less runs none, and the loop stops once quit is set.
                for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !Engine.quit; i++) Engine.Frame(FrameSeconds);
                return;
            case "touch" when w.Length == 3:
            case "leave" when w.Length == 3:
                if (Find(w[1]) is GameObject a && Find(w[2]) is GameObject b)
                {
                    // Both colliders get the message, each with the other's; w[0] picks
                    // OnTriggerEnter or OnTriggerExit.
                    if (a.GetComponent<Collider>() && b.GetComponent<Collider>()) Engine.Touch(a.GetComponent<Collider>(), b.GetComponent<Collider>(), w[0] == "touch");
                    else Console.WriteLine("both objects need a Collider");
                }
                return;
            case "get" when w.Length == 4:
                Get(w[1], w[2], w[3]);
                return;
            case "show":
                // Only active roots start a walk, since Show itself descends into active children;
                // the prefs print sorted by key.
                foreach (var root in Engine.Active().Where(g => g.transform.parent == null)) Show(root, "");
                Console.WriteLine("prefs:" + string.Concat(PlayerPrefs.Saved.Select(p => $" {p.Key}={p.Value}")));
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
    }

    static GameObject Find(string name)
    {
        var g = GameObject.Find(name);
        // The message is printed here, so callers only check for null.
        if (!g) Console.WriteLine("no active object " + name);
        return g;
    }

    // A button: the public method on the active behaviour that has it; where several have it,
    // the last in scene order, as the screen drawn on top.
    static void Click(string method, object[] args)
    {
        foreach (var b in Engine.Behaviours().Reverse())
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            // A method whose parameter count differs from the given arguments is passed over, and
            // the search goes on to earlier behaviours.
            if (m != null && m.GetParameters().Length == args.Length)
            {
                Engine.Click(b, method, args);
                return;
            }
        }
        Console.WriteLine("no active button calls " + method);
    }

    static void Get(string obj, string component, string member)
    {
        // The component is matched by its type name without namespace; the first such component on
        // the object wins.
        var c = Find(obj)?.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == component);
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        var field = c?.GetType().GetField(member, any);
        var property = c?.GetType().GetProperty(member, any);
        if (field == null && property == null)
            Console.WriteLine($"no {component}.{member} on {obj}");
        else
        {
            var value = field != null ? field.GetValue(c) : property.GetValue(c);
            // Engine objects print their name, and a null value prints None.
            Console.WriteLine(value is UnityEngine.Object o ? (object)o.name : value ?? "None");
        }
    }

    static void Show(GameObject g, string indent)
    {
        var text = g.GetComponent<Text>();
        Console.WriteLine(indent + g.name + (text && text.enabled ? $" \"{text.text}\"" : ""));
        for (int i = 0; i < g.transform.childCount; i++)
            if (g.transform.GetChild(i).gameObject.activeInHierarchy) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }
}
