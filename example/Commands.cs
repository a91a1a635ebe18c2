/*
 * Turns each typed line into simulated input or engine messages, then advances one frame of
 * FrameSeconds. Run splits the line on spaces and switches on the first word. Object arguments are
 * resolved by name through Find, which prefers active objects. A missing word, unknown name or bad
 * value throws inside the try and is printed as an error, and the closing frame still runs. A key
 * held by one command is released at the start of the next Run. show prints the scene tree, one
 * object's fields up its class chain, or a type's static fields, all through Format.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The input that the engine would deliver, one command a line; each command is followed by a frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// wait turns its seconds into frames of this length, and every command ends with one such
    /// frame.
    /// </summary>
    public const double FrameSeconds = 0.02;

    // A key pressed by the last command, let go before the next one.
    static KeyCode pressedKey;

    public static void Run(string line)
    {
        // Releasing first means a key command holds its key for exactly the closing frame of that
        // command. An empty line still releases the key, but it returns before any frame runs.
        Input.SetKey(pressedKey, false);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                // For wait 0.5, n is 25: the loop runs 24 frames and the closing frame makes 25,
                // which is half a second. A wait shorter than one frame still gets the closing
                // frame.
                case "wait":
                    // The last of these frames is the one that follows every command.
                    for (int n = (int)Math.Round(Number(words[1]) / FrameSeconds); n > 1; n--)
                    {
                        Engine.RunFrame(FrameSeconds);
                    }
                    break;
                case "click":
                    // The words after the method name are rejoined with single spaces into one
                    // argument, which is empty when none are given.
                    Click(Need(words[1]), words[2], string.Join(" ", words.Skip(3)));
                    break;
                case "key":
                    pressedKey = Enum.Parse<KeyCode>(words[1]);
                    Input.SetKey(pressedKey, true);
                    break;
                case "touch":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    Input.SetMouseButton(true);
                    // The press at the start point lasts one frame; the closing frame of Run then
                    // sees the button up at the end point.
                    Engine.RunFrame(FrameSeconds);
                    Input.mousePosition = new Vector3(Number(words[3]), Number(words[4]), 0);
                    Input.SetMouseButton(false);
                    break;
                case "tilt":
                    // Only the x axis is set, and the value stays until the next tilt.
                    Input.acceleration = new Vector3(Number(words[1]), 0, 0);
                    break;
                case "enter":
                case "exit":
                    Contact(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Need(words[1]), Need(words[2]));
                    break;
                case "hit":
                    // The first object receives a Collision whose collider is the second object's
                    // Collider component, which may be null.
                    Need(words[1]).SendMessage("OnCollisionStay", new Collision { collider = Need(words[2]).GetComponent<Collider>() });
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // The loop goes on after the message, and the frame below still runs.
            Console.WriteLine("error: " + e.Message);
        }
        Engine.RunFrame(FrameSeconds);
    }

    static float Number(string word)
    {
        // Invariant culture makes 0.5 parse the same way under any locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The object of that name in the loaded scene, an active one first.
    /// </summary>
    public static GameObject Find(string name)
    {
        // OrderBy sorts false before true, so active matches come first; being stable, it keeps
        // Engine.Objects order among equal matches. No match gives null.
        return Engine.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
    }

    static GameObject Need(string name)
    {
        return Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    // A UI button: the public method on the object's components, its argument converted to the parameter.
    static void Click(GameObject target, string method, string argument)
    {
        if (!target.activeInHierarchy)
        {
            throw new ArgumentException(target.name + " is hidden: its buttons can't be pressed");
        }
        // The first public method with this name across the components only decides the parameter
        // type; SendMessage then delivers the call by name.
        MethodInfo info = target.GetComponents<Component>().SelectMany(c => c.GetType().GetMethods()).FirstOrDefault(m => m.Name == method)
            ?? throw new ArgumentException(target.name + " has no method " + method);
        ParameterInfo parameter = info.GetParameters().FirstOrDefault();
        object value = null;
        if (parameter == null)
        {
        }
        else if (typeof(Component).IsAssignableFrom(parameter.ParameterType))
        {
            // For a component parameter, the argument names another object, and that object's
            // component of the parameter type is passed.
            value = Need(argument).GetComponent(parameter.ParameterType);
        }
        else
        {
            // Otherwise the text is converted to the type of the first parameter: argument 3 for
            // an int parameter gives 3.
            value = Convert.ChangeType(argument, parameter.ParameterType, CultureInfo.InvariantCulture);
        }
        target.SendMessage(method, value);
    }

    static void Contact(string message, GameObject zone, GameObject other)
    {
        Collider collider = zone.GetComponent<Collider>();
        // A zone without an enabled collider gets no message, and a note is printed instead of an
        // error.
        if (collider == null || !collider.enabled)
        {
            Console.WriteLine(zone.name + " has no enabled collider: no contact");
            return;
        }
        zone.SendMessage(message, other.GetComponent<Collider>());
    }

    static void Show(string name)
    {
        if (name == null)
        {
            Console.WriteLine("scene " + SceneManager.loadedSceneIndex + ", time scale " + Time.timeScale);
            Tree(null, 1);
            return;
        }
        GameObject target = Find(name);
        if (target != null)
        {
            Transform t = target.transform;
            Console.WriteLine(name + (target.activeInHierarchy ? "" : " (hidden)") + ": position " + t.position + ", rotation " + t.rotation + ", scale " + t.localScale);
            foreach (Component c in target.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                Console.WriteLine("  " + c.GetType().Name);
                // The walk goes from the component's own class up through its base classes and
                // stops at the engine's base classes, so each level's declared fields print once.
                for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                {
                    Fields(c, type, BindingFlags.Instance);
                }
            }
            return;
        }
        // A name that matches no object is looked up as a type in DataCentre's assembly, so show
        // DataCentre prints its static fields.
        Type staticType = typeof(DataCentre).Assembly.GetType(name) ?? throw new ArgumentException("no object or type named " + name);
        Console.WriteLine(name);
        Fields(null, staticType, BindingFlags.Static);
    }

    // The active objects below parent, each followed by its children.
    static void Tree(Transform parent, int depth)
    {
        // ToArray takes the matches before the recursion starts. Children of hidden objects are
        // left out along with them, and depth 1 indents root objects by two spaces.
        foreach (GameObject g in Engine.Objects.Where(g => g.transform.parent == parent && g.activeInHierarchy).ToArray())
        {
            Console.WriteLine(new string(' ', 2 * depth) + g.name);
            Tree(g.transform, depth + 1);
        }
    }

    static void Fields(object owner, Type type, BindingFlags flags)
    {
        foreach (FieldInfo field in type.GetFields(flags | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            // Names holding '<' are skipped, as are the backing fields C# makes for
            // auto-properties.
            if (!field.Name.Contains('<'))
            {
                Console.WriteLine("    " + field.Name + " = " + Format(field.GetValue(owner)));
            }
        }
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "null";
            case GameObject g:
                return g.name;
            case Component c:
                return c.gameObject.name;
            // This case must come before IEnumerable, since a string is enumerable and would
            // otherwise print as a list of characters.
            case string s:
                return "\"" + s + "\"";
            case IEnumerable list:
                // Elements are formatted recursively, so an array of GameObjects prints as their
                // names, for example [Girl0, Girl1, Girl2].
                return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
            default:
                return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
