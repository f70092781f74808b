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
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// An active object of that name first, then a clone of it, then an inactive one.
    /// </summary>
    public static GameObject Find(string name)
    {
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
            if (go.name == name && !inactive)
            {
                inactive = go;
            }
        }
        return clone ? clone : inactive;
    }

    /// <summary>
    /// Carries out one command line and gives back what it prints.
    /// </summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string command = words[0];
        if (command == "wait" && words.Length > 1)
        {
            EngineLoop.Advance(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            return string.Empty;
        }
        if (command == "key" && words.Length > 1)
        {
            Input.ReleaseKey((KeyCode)System.Enum.Parse(typeof(KeyCode), words[1]));
            EngineLoop.Frame();
            return string.Empty;
        }
        if (command == "quit")
        {
            EngineLoop.quitRequested = true;
            return string.Empty;
        }
        if (words.Length < 2)
        {
            return Say("unknown command: " + line);
        }
        GameObject target = Find(words[1]);
        if (!target)
        {
            return Say("no object named " + words[1]);
        }
        if (command == "press")
        {
            Button button = target.GetComponent<Button>();
            if (!button || !target.activeInHierarchy || !button.IsInteractable() || Covered(button))
            {
                return Say("cannot press " + words[1] + " now");
            }
            button.onClick.Invoke();
            return string.Empty;
        }
        if (command == "type" && target.GetComponent<InputField>())
        {
            target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : string.Empty;
            return string.Empty;
        }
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

    static string Say(string text)
    {
        System.Console.WriteLine(text);
        return text;
    }

    static string Show(GameObject go)
    {
        StringBuilder text = new StringBuilder();
        text.Append(go.name + " active=" + go.activeInHierarchy + " position=" + go.transform.position + " scale=" + go.transform.localScale);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text)
            {
                text.Append(" text=\"" + ((Text)c).text + "\"");
            }
            if (c is TextMesh)
            {
                text.Append(" text=\"" + ((TextMesh)c).text + "\"");
            }
            if (c is CanvasGroup)
            {
                text.Append(" alpha=" + ((CanvasGroup)c).alpha + " interactable=" + ((CanvasGroup)c).interactable);
            }
            if (c is Button)
            {
                text.Append(" interactable=" + ((Button)c).IsInteractable());
            }
            if (c is MonoBehaviour && c.GetType().Namespace == null)
            {
                text.Append("\n  " + c.GetType().Name + ":");
                foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(c);
                    if (value is string || (value != null && (value.GetType().IsPrimitive || value.GetType().IsEnum)))
                    {
                        text.Append(" " + field.Name + "=" + value);
                    }
                }
            }
        }
        return text.ToString();
    }
}
