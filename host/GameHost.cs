/*
 * Builds the game and then drives it from text commands. Start resets the loop, registers the
 * three scene builders under indices 0 to 2 and loads scene 0. Execute splits each line into a
 * command, an object name and an optional rest, then looks the object up with Find. It acts on
 * that object through its button or input field, through the two-object touch calls, or through a
 * reflected dump built by Show and Values. Before a press it checks the fader lists in
 * SceneParts.covers, which GameScene fills while building. Replies go to standard output through
 * Say and are also returned.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: registers the scenes, loads scene 0 and carries out the typed commands.
/// </summary>
public static class GameHost
{
    public static void Start()
    {
        EngineLoop.Reset();
        SceneManager.RegisterBuilder(0, "Preload", PreloadScene.Build);
        SceneManager.RegisterBuilder(1, "Loading", LoadingScene.Build);
        SceneManager.RegisterBuilder(2, "Game", GameScene.Build);
        // Loading happens only after all three builders are registered.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// An active object of that name first, then a clone of it, then an inactive one.
    /// </summary>
    public static GameObject Find(string name)
    {
        // Two fallbacks are kept during the scan: the last active "(Clone)" match and the first
        // exact match; an active exact match ends the scan at once. Example: with an inactive
        // "Boulder1" and an active "Boulder1(Clone)", Find("Boulder1") returns the clone, and with
        // neither active it returns the inactive one.
        GameObject inactive = null;
        GameObject clone = null;
        foreach (GameObject go in GameObject.all)
        {
            if (go.name == name && go.activeInHierarchy)
            {
                return go;
            }
            if (go.name == name + "(Clone)" && go.activeInHierarchy)
            {
                clone = go;
            }
            // The bool conversion of the engine object keeps only the first exact-named object,
            // and that one is never active here, because an active one would already have been
            // returned.
            if (go.name == name && !inactive)
            {
                inactive = go;
            }
        }
        // Null comes back when nothing has the name or its clone name, and callers test it with
        // the same bool conversion.
        return clone ? clone : inactive;
    }

    /// <summary>
    /// Carries out one command line and gives back what it prints.
    /// </summary>
    public static string Execute(string line)
    {
        // A line splits into at most three pieces, and the third keeps the remainder with its
        // inner spaces, so "type CouponField two words" sets the text "two words"; empty pieces
        // from repeated spaces are dropped.
        string[] words = line.Trim().Split(' ', 3, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string command = words[0];
        // wait, key and quit need no object and are handled before the lookup; a wait or key
        // without an argument falls through to the two-word check and is reported as unknown.
        if (command == "wait" && words.Length > 1)
        {
            // The invariant culture makes "0.5" parse the same way everywhere; text that is not a
            // number makes float.Parse throw out of Execute.
            EngineLoop.Advance(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            return string.Empty;
        }
        if (command == "key" && words.Length > 1)
        {
            // The key name must match a KeyCode member exactly or Enum.Parse throws; one Frame
            // runs after the release.
            Input.ReleaseKey((KeyCode)System.Enum.Parse(typeof(KeyCode), words[1]));
            EngineLoop.Frame();
            return string.Empty;
        }
        if (command == "quit")
        {
            Application.Quit();
            return string.Empty;
        }
        if (words.Length < 2)
        {
            return Say("unknown command: " + line);
        }
        // Every remaining command needs an object named in the second word.
        GameObject target = Find(words[1]);
        if (!target)
        {
            return Say("no object named " + words[1]);
        }
        if (command == "press")
        {
            Button button = target.GetComponent<Button>();
            // A press is refused unless the object has a Button, is active in the hierarchy, is
            // interactable and has no active fader registered over it. Scale is not checked, so
            // buttons under the zero-scaled exit container still pass.
            if (!button || !target.activeInHierarchy || !button.IsInteractable() || Covered(button))
            {
                return Say("cannot press " + words[1] + " now");
            }
            // An exception from a click listener is logged and swallowed, so the command still
            // returns empty and the input loop carries on.
            try
            {
                button.onClick.Invoke();
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
            return string.Empty;
        }
        // Without an InputField on the target, "type" falls through to the final unknown-command
        // reply; a missing third word clears the field.
        if (command == "type" && target.GetComponent<InputField>())
        {
            target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : string.Empty;
            return string.Empty;
        }
        // touch and untouch need both objects to exist, and the object named first is passed
        // first.
        if ((command == "touch" || command == "untouch") && words.Length > 2)
        {
            GameObject other = Find(words[2]);
            if (!other)
            {
                return Say("no object named " + words[2]);
            }
            if (command == "touch")
            {
                Physics2D.Touch(target, other);
            }
            else
            {
                Physics2D.Untouch(target, other);
            }
            return string.Empty;
        }
        if (command == "show")
        {
            return Say(Show(target));
        }
        return Say("unknown command: " + line);
    }

    /// <summary>
    /// Returns true when any fader registered for this button still exists and is active in the
    /// hierarchy; a destroyed fader fails the bool test and no longer blocks the button.
    /// </summary>
    static bool Covered(Button button)
    {
        if (SceneParts.covers.ContainsKey(button))
        {
            foreach (GameObject fader in SceneParts.covers[button])
            {
                if (fader && fader.activeInHierarchy)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Commands that succeed silently return the empty string without printing; only replies pass
    /// through here.
    /// </summary>
    static string Say(string text)
    {
        System.Console.WriteLine(text);
        return text;
    }

    static string Show(GameObject go)
    {
        StringBuilder text = new StringBuilder();
        // Position and Euler rotation are world values, while scale is local.
        text.Append(go.name + " active=" + go.activeInHierarchy + " position=" + go.transform.position + " rotation=" + go.transform.eulerAngles + " scale=" + go.transform.localScale);
        foreach (Component c in go.GetComponents<Component>())
        {
            // Transform is skipped because the header line already gives its values.
            if (!(c is Transform))
            {
                text.Append("\n  " + c.GetType().Name + ":");
                // A component type in the global namespace is treated as a game script; engine
                // components sit in a namespace and also have their properties dumped.
                Values(text, c, string.Empty, c.GetType().Namespace == null);
            }
        }
        return text.ToString();
    }

    /// <summary>
    /// The plain values of an object: a script's public fields (and one level into its saved
    /// data), an engine component's public properties.
    /// </summary>
    static void Values(StringBuilder text, object o, string prefix, bool script)
    {
        // For scripts, only public fields declared by global-namespace types are listed, so fields
        // inherited from engine base classes are skipped. For engine components, every public
        // field is listed, plus public non-indexed properties not declared on Component or
        // UnityEngine.Object.
        BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
        foreach (FieldInfo field in o.GetType().GetFields(flags))
        {
            if (field.DeclaringType.Namespace == null || !script)
            {
                values.Add(new KeyValuePair<string, object>(field.Name, field.GetValue(o)));
            }
        }
        if (!script)
        {
            foreach (PropertyInfo property in o.GetType().GetProperties(flags))
            {
                System.Type owner = property.DeclaringType;
                if (property.GetIndexParameters().Length == 0 && owner != typeof(Component) && owner != typeof(UnityEngine.Object))
                {
                    values.Add(new KeyValuePair<string, object>(property.Name, property.GetValue(o)));
                }
            }
        }
        foreach (KeyValuePair<string, object> pair in values)
        {
            object value = pair.Value;
            // Null values are skipped, as are values that match no branch below, such as a
            // script's references to engine objects or a List<Color>.
            if (value == null)
            {
                continue;
            }
            System.Type type = value.GetType();
            // Strings, primitives, enums, colours and 2D or 3D vectors print through their own
            // ToString.
            if (value is string || type.IsPrimitive || type.IsEnum || value is Color || value is Vector2 || value is Vector3)
            {
                text.Append(" " + prefix + pair.Key + "=" + value);
            }
            else if (value is AudioClip)
            {
                text.Append(" " + prefix + pair.Key + "=" + ((AudioClip)value).name);
            }
            else if (!script && value is UnityEngine.Object)
            {
                text.Append(" " + prefix + pair.Key + "=" + type.Name);
            }
            else if (value is System.Collections.IList && type.IsGenericType && (type.GetGenericArguments()[0].IsPrimitive || type.GetGenericArguments()[0] == typeof(string)))
            {
                // Only generic lists of primitives or strings are joined; a List<int> holding 11
                // and 13 prints as "=[11,13]".
                List<string> items = new List<string>();
                foreach (object item in (System.Collections.IList)value)
                {
                    items.Add(item.ToString());
                }
                text.Append(" " + prefix + pair.Key + "=[" + string.Join(",", items) + "]");
            }
            else if (script && prefix.Length == 0 && type.IsSerializable && !(value is UnityEngine.Object) && !(value is System.Collections.IEnumerable))
            {
                // Expansion goes only one level deep, because the nested call gets a non-empty
                // prefix and so does not expand its own members. A serializable field "stats"
                // whose int field "deaths" holds 3 prints " stats.deaths=3".
                Values(text, value, pair.Key + ".", true);
            }
        }
    }
}
