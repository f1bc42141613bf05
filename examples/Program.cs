// The example host: it plays the engine's part, loads "Loading" and runs typed commands, one a
// line, until input ends.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scene builders are registered first because LoadScene only marks "Loading" as pending.
    /// Nothing is built until the first command that runs a frame. The loop ends when ReadLine
    /// gives null at the end of input.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        // Runs of spaces are dropped, so "frames   3" still gives two words, and a blank line
        // returns at once.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Each of these is reported here, and the loop goes on to the next line: a missing word
        // (index out of range), a bad number or key name, an unknown object, or an error thrown by
        // a button listener or a shown property.
        try
        {
            switch (w[0])
            {
                case "frames":
                    // For example, "frames 3" runs three frames with no key held. Zero or a
                    // negative count runs none.
                    for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                    break;
                case "key":
                    // The name must match a KeyCode member, as in "key F". The key is held for
                    // that one frame only.
                    Engine.Frame(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "click":
                    // Only the object's first Button is pressed, whether or not it is
                    // interactable. With no Button, the null reference is caught below.
                    Find(w[1]).GetComponent<Button>().onClick.Invoke();
                    break;
                case "send":
                    Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null);
                    break;
                case "touch":
                    // If OTHER has no Collider, the argument is null, and SendMessage then looks
                    // for an OnTriggerEnter with no parameters instead.
                    Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
                    break;
                case "show":
                    Show(Find(w[1]));
                    break;
                default:
                    Console.WriteLine("commands: frames N, key K, click NAME, send NAME METHOD [ARG], touch NAME OTHER, show NAME");
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot do '" + line + "': " + e.Message);
        }
    }

    // Found even when inactive.
    public static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Properties declared on Component or Object (gameObject, transform, tag, name) are left out,
    /// so each line lists only what the component's own type adds. Every getter is run, and one
    /// that throws ends the command.
    /// </summary>
    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name}: active {g.activeInHierarchy} (self {g.activeSelf}), position {g.transform.position}, scale {g.transform.localScale}");
        foreach (Component c in g.components.Where(c => !(c is Transform)))
        {
            var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
                    .Select(p => (p.Name, p.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values.Select(v => v.Name + " " + Text(v.Item2))));
        }
    }

    /// <summary>
    /// Order matters: strings and engine objects are matched before the serializable test, and
    /// IsPrimitive keeps numbers, which also carry [Serializable], on ToString. A serializable
    /// struct such as WeaponDescription prints as {RightItem Rifle, LeftItem null, ...}.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        Component c => c.gameObject.name,
        UnityEngine.Object o => o.name,
        string s => s,
        Array a => "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]",
        _ when value.GetType().IsDefined(typeof(SerializableAttribute), false) && !value.GetType().IsPrimitive =>
            "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + " " + Text(f.GetValue(value)))) + "}",
        _ => value.ToString(),
    };
}
