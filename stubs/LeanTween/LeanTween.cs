// Working replacement for the LeanTween plug-in: tween calls, run from a hidden object kept across scenes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
    linear,
    easeOutQuad,
    easeOutSine,
    easeOutBack,
    easeInBack,
    pingPong
}

public class LeanTween : MonoBehaviour
{
    static LeanTween instance;
    List<LTDescr> tweens = new List<LTDescr>();

    static List<LTDescr> Tweens
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("~LeanTween");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<LeanTween>();
            }
            return instance.tweens;
        }
    }

    void Update()
    {
        float dt = Time.deltaTime;
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.dead)
            {
                continue;
            }
            if (d.hasObject && d.obj == null)
            {
                d.dead = true;
                continue;
            }
            try
            {
                d.Step(dt);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        tweens.RemoveAll(d => d.dead);
    }

    static LTDescr Add(GameObject obj, float time, Action begin, Action<float> apply)
    {
        LTDescr d = new LTDescr(obj, time, begin, apply);
        Tweens.Add(d);
        return d;
    }

    static Color Lerp(Color a, Color b, float e)
    {
        return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
    }

    public static LTDescr move(GameObject obj, Vector3 to, float time)
    {
        Transform tr = obj.transform;
        Vector3 from = Vector3.zero;
        return Add(obj, time, () => from = tr.position, e => tr.position = from + (to - from) * e);
    }

    public static LTDescr moveY(GameObject obj, float to, float time)
    {
        Transform tr = obj.transform;
        float from = 0f;
        return Add(obj, time, () => from = tr.position.y, e =>
        {
            Vector3 p = tr.position;
            p.y = from + (to - from) * e;
            tr.position = p;
        });
    }

    public static LTDescr moveLocalX(GameObject obj, float to, float time)
    {
        Transform tr = obj.transform;
        float from = 0f;
        return Add(obj, time, () => from = tr.localPosition.x, e =>
        {
            Vector3 p = tr.localPosition;
            p.x = from + (to - from) * e;
            tr.localPosition = p;
        });
    }

    public static LTDescr moveLocalY(GameObject obj, float to, float time)
    {
        Transform tr = obj.transform;
        float from = 0f;
        return Add(obj, time, () => from = tr.localPosition.y, e =>
        {
            Vector3 p = tr.localPosition;
            p.y = from + (to - from) * e;
            tr.localPosition = p;
        });
    }

    public static LTDescr scale(GameObject obj, Vector3 to, float time)
    {
        Transform tr = obj.transform;
        Vector3 from = Vector3.zero;
        return Add(obj, time, () => from = tr.localScale, e => tr.localScale = from + (to - from) * e);
    }

    /// <summary>
    /// Fades only a SpriteRenderer on obj itself; where there is none, LeanTween fades the
    /// renderer's materials and those of its children.
    /// </summary>
    public static LTDescr alpha(GameObject obj, float to, float time)
    {
        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
        float from = 0f;
        return Add(obj, time, () => from = sr.color.a, e =>
        {
            Color c = sr.color;
            c.a = from + (to - from) * e;
            sr.color = c;
        });
    }

    public static LTDescr alpha(RectTransform rt, float to, float time)
    {
        return AlphaGraphic(rt.GetComponent<Graphic>(), to, time);
    }

    public static LTDescr alphaText(RectTransform rt, float to, float time)
    {
        return AlphaGraphic(rt.GetComponent<Text>(), to, time);
    }

    static LTDescr AlphaGraphic(Graphic g, float to, float time)
    {
        float from = 0f;
        return Add(g.gameObject, time, () => from = g.color.a, e =>
        {
            Color c = g.color;
            c.a = from + (to - from) * e;
            g.color = c;
        });
    }

    /// <summary>
    /// Like alpha, colours only a SpriteRenderer on obj itself, not the materials or children that
    /// LeanTween also colours.
    /// </summary>
    public static LTDescr color(GameObject obj, Color to, float time)
    {
        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
        Color from = to;
        return Add(obj, time, () => from = sr.color, e => sr.color = Lerp(from, to, e));
    }

    public static LTDescr value(float from, float to, float time)
    {
        return value(null, from, to, time);
    }

    public static LTDescr value(GameObject obj, float from, float to, float time)
    {
        LTDescr d = Add(obj, time, null, null);
        d.apply = e =>
        {
            if (d.onUpdateFloat != null)
            {
                d.onUpdateFloat(from + (to - from) * e);
            }
        };
        return d;
    }

    public static LTDescr value(GameObject obj, Color from, Color to, float time)
    {
        LTDescr d = Add(obj, time, null, null);
        d.apply = e =>
        {
            if (d.onUpdateColor != null)
            {
                d.onUpdateColor(Lerp(from, to, e));
            }
        };
        return d;
    }

    public static void cancel(GameObject obj)
    {
        foreach (LTDescr d in Tweens)
        {
            if (d.hasObject && ReferenceEquals(d.obj, obj))
            {
                d.dead = true;
            }
        }
        Tweens.RemoveAll(d => d.dead);
    }

    public static void cancelAll()
    {
        foreach (LTDescr d in Tweens)
        {
            d.dead = true;
        }
        Tweens.Clear();
    }

    public static void pauseAll()
    {
        foreach (LTDescr d in Tweens)
        {
            d.paused = true;
        }
    }

    public static void resume(GameObject obj)
    {
        foreach (LTDescr d in Tweens)
        {
            if (d.hasObject && ReferenceEquals(d.obj, obj))
            {
                d.paused = false;
            }
        }
    }
}
