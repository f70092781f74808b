/*
 * Factory helpers used by every scene builder. Make places a plain object at a local position, and
 * Sprite, Solid and Body each call the one before, adding a renderer, then a box collider, then a
 * kinematic body with a sound. UI, Canvas, Panel, Label and Press do the same for RectTransform
 * objects. covers is the shared table that Cover fills and GameHost reads before a press.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the editor would hold for the host's scenes: objects, sprites, colliders, sounds and UI
/// parts made in code, with blank placeholders for the art and sound.
/// </summary>
public static class SceneParts
{
    /// <summary>
    /// Objects that lie over buttons and catch their clicks while active, as a fader does in Unity.
    /// </summary>
    public static Dictionary<Button, List<GameObject>> covers = new Dictionary<Button, List<GameObject>>();

    public static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root; the position is set as local either way,
        // which for root objects is the world position.
        if (parent)
        {
            go.transform.SetParent(parent);
        }
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    public static GameObject Sprite(string name, Transform parent, float x, float y, string tag = "Untagged")
    {
        GameObject go = Make(name, parent, x, y);
        go.tag = tag;
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    public static GameObject Solid(string name, Transform parent, float x, float y, string tag = "Untagged", bool trigger = false)
    {
        GameObject go = Sprite(name, parent, x, y, tag);
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return go;
    }

    public static GameObject Body(string name, Transform parent, float x, float y, string tag = "Untagged")
    {
        GameObject go = Solid(name, parent, x, y, tag);
        // Kinematic, so the body moves only when scripts move it, not under gravity or collisions.
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        go.AddComponent<AudioSource>().clip = Clip(name + "Sound", 1f);
        return go;
    }

    public static AudioClip Clip(string name, float seconds)
    {
        // The clip is mono, 1000 samples per second and not streamed, so its sample count is the
        // seconds times 1000, truncated: 1.5 seconds gives 1500 samples.
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    public static GameObject UI(string name, Transform parent, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent)
        {
            go.transform.SetParent(parent);
        }
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    public static CanvasGroup Canvas(string name)
    {
        return UI(name, null).AddComponent<CanvasGroup>();
    }

    public static GameObject Panel(string name, Transform parent, bool active = true)
    {
        GameObject go = UI(name, parent);
        go.AddComponent<Image>();
        // Deactivation comes after the Image is added, so inactive panels still carry their Image.
        go.SetActive(active);
        return go;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text label = UI(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Button Press(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = UI(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<AudioSource>();
        Button button = go.AddComponent<Button>();
        // A null listener is allowed so a caller can attach one later, as the purchase button
        // does.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    public static void Cover(GameObject fader, params Button[] buttons)
    {
        foreach (Button b in buttons)
        {
            // A button can collect several faders, and the same fader is added again if Cover is
            // called twice with it.
            if (!covers.ContainsKey(b))
            {
                covers[b] = new List<GameObject>();
            }
            covers[b].Add(fader);
        }
    }

    public static TextMesh WorldText(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<TextMesh>();
    }
}
