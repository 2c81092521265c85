// The player's touches and keys as typed commands, one a line (see README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Commands are parsed by position, so a missing word throws IndexOutOfRangeException and a word
/// that is not a number throws FormatException; both leave Run for its caller to report.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Splitting on a null separator array splits on any whitespace, and RemoveEmptyEntries
        // drops the gaps, so "step   3" gives two words.
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing, so a command file can carry comments.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "step":
                // With no count, a single step is taken.
                Engine.Step(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "click":
                // Everything after the method name is joined back with single spaces, so an
                // argument may contain spaces. For example, "click MnStore UiStore True" gives
                // argument "True", while "click MnPopup AcceptButton" gives null, which matches
                // only buttons without arguments.
                Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                Engine.Flush();
                break;
            case "axis":
                // Number parses with the invariant culture, so decimals always use a point, as in
                // "0.5", whatever the machine's locale.
                Input.SetAxis(words[1], Number(words[2]));
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "drive":
                // The words are name, target x y z and a frame count. For example, "drive Hatch 0
                // 0 20 10" moves the active object named Hatch to z 20 over 10 engine steps.
                Drive(Find(words[1]), new Vector3(Number(words[2]), Number(words[3]), Number(words[4])), int.Parse(words[5]));
                break;
            case "contact":
                // Both names must be active objects; positions are not touched, only the two
                // trigger messages are sent.
                Contact(Find(words[1]), Find(words[2]));
                Engine.Flush();
                break;
            case "show":
                // show alone passes activeOnly false, so it can also print a hidden object.
                Show(Find(words[1], false));
                break;
            case "objects":
                // Only objects active in their hierarchy are listed, by name, on one line.
                Console.WriteLine(string.Join(" ", Engine.SceneObjects().Where(go => go.activeInHierarchy).Select(go => go.name)));
                break;
            case "mission":
                // The four words go in order to id, time (a float), cash and cashSecond.
                StMission.id = int.Parse(words[1]);
                StMission.time = Number(words[2]);
                StMission.cash = int.Parse(words[3]);
                StMission.cashSecond = int.Parse(words[4]);
                break;
            case "pause":
                Engine.Pause(true);
                break;
            case "resume":
                Engine.Pause(false);
                break;
            case "quit":
                Engine.Quit();
                break;
            default:
                // An unknown command is reported here but does not throw.
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>A scene object by name, active ones first.</summary>
    public static GameObject Find(string name, bool activeOnly = true)
    {
        // The first pass takes only objects active in their hierarchy. When several share the
        // name, the first in SceneObjects order wins.
        GameObject found = Engine.SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        // Hidden objects are searched only when the caller allows them and no active match exists.
        if (found == null && !activeOnly)
        {
            found = Engine.SceneObjects().FirstOrDefault(go => go.name == name);
        }
        if (found == null)
        {
            // Find never returns null: a missing name throws ArgumentException.
            throw new ArgumentException("no object '" + name + "' on screen");
        }
        return found;
    }

    /// <summary>
    /// A tap on a button that the scene built: its onClick list, or its method with one of the
    /// arguments the scene gave it. Anything else is not a button.
    /// </summary>
    public static void Click(string objectName, string method, string argument)
    {
        GameObject go = Find(objectName);
        // Several SceneButtons can share one object, so both method and argument choose among
        // them. With no argument, only a button with an empty argument list matches; otherwise the
        // argument must equal one of the listed strings exactly, so "True" matches and "true" does
        // not.
        SceneButton button = go.GetComponents<SceneButton>().FirstOrDefault(b => b.method == method
            && (argument == null ? b.arguments.Length == 0 : b.arguments.Contains(argument)));
        if (button == null)
        {
            throw new ArgumentException("not a button: " + objectName + " " + method + (argument == null ? "" : " " + argument));
        }
        // A callback button runs its onClick list and skips reflection; the argument served only
        // to pick the button.
        if (button.onClick != null)
        {
            EventDelegate.Execute(button.onClick);
            return;
        }
        // With an argument, the target method must take one parameter, and without one it must
        // take none; overloads with other parameter counts are ignored.
        int count = argument == null ? 0 : 1;
        // Components are tried in GetComponents order, and only the first with a public instance
        // method of that name and parameter count is called.
        foreach (MonoBehaviour component in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
            if (m == null)
            {
                continue;
            }
            // The text argument is converted to the parameter's type, for example "-0.5" to a
            // float.
            object[] args = count == 0 ? new object[0] : new[] { Convert(argument, m.GetParameters()[0].ParameterType) };
            try
            {
                m.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps anything the method throws in TargetInvocationException. Rethrowing
                // the inner exception through ExceptionDispatchInfo keeps its type and stack
                // trace, so the error line names the game's exception rather than the wrapper.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return;
        }
        // This is reached when a SceneButton matched but no component has a fitting public method.
        throw new ArgumentException("no public " + method + " on '" + objectName + "'");
    }

    static object Convert(string value, Type type)
    {
        // Enums are parsed by member name. Other types go through ChangeType with the invariant
        // culture, which throws FormatException or InvalidCastException when the text does not
        // fit.
        return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>A trigger contact: each object gets OnTriggerEnter with the other's collider.</summary>
    public static void Contact(GameObject a, GameObject b)
    {
        // Each object receives the other's collider, not its own, and a is sent its message before
        // b.
        Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
        a.SendMessage("OnTriggerEnter", colliderB);
        b.SendMessage("OnTriggerEnter", colliderA);
    }

    /// <summary>Moves an object evenly to target over the frames, facing where it goes, as the physics moves a car.</summary>
    static void Drive(GameObject go, Vector3 target, int frames)
    {
        Vector3 start = go.transform.position;
        // LookRotation needs a non-zero direction, so a drive to the current position leaves the
        // rotation alone.
        if (target != start)
        {
            go.transform.rotation = Quaternion.LookRotation(target - start);
        }
        // i runs from 1 to frames, so the last step lands exactly on target. For 4 frames from z 0
        // to 20, the positions are 5, 10, 15 and 20. With zero or negative frames nothing moves
        // and no step is taken.
        for (int i = 1; i <= frames; i++)
        {
            go.transform.position = Vector3.Lerp(start, target, (float)i / frames);
            Engine.Step(1);
        }
    }

    /// <summary>What the screen shows of an object: its state and its components' public fields.</summary>
    static void Show(GameObject go)
    {
        // The first line gives the name, whether the object is active in its hierarchy, its world
        // position and its rotation as Euler angles.
        Console.WriteLine(go.name + (go.activeInHierarchy ? " (shown)" : " (hidden)") + " at " + go.transform.position + " rotation " + go.transform.rotation.eulerAngles);
        foreach (Component c in go.GetComponents<Component>())
        {
            // Transform is skipped because its state is already on the first line.
            if (c is Transform)
            {
                continue;
            }
            // Only public instance fields are listed, not properties.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Console.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + Text(f.GetValue(c)));
            }
        }
    }

    static string Text(object value)
    {
        // Unity objects print by name. The implicit bool is false for a destroyed object as well
        // as a null one, and both print "null".
        if (value is UnityEngine.Object o)
        {
            return o ? o.name : "null";
        }
        // Strings are IEnumerable of chars, so they are kept out of this branch. Arrays and lists
        // print as [a, b], with each item formatted recursively.
        if (value is IEnumerable list && !(value is string))
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
        }
        // Serializable reference types print their public fields as {name=value}; structs skip
        // this branch and fall through to ToString.
        if (value != null && !(value is string) && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !value.GetType().IsValueType)
        {
            return "{" + string.Join(", ", value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Text(f.GetValue(value)))) + "}";
        }
        // Everything else goes through Convert.ToString with the invariant culture, so 0.5 never
        // prints as 0,5.
        return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
