// Working replacement for the LeanTween plug-in: one tween and its settings.
using System;
using UnityEngine;

public class LTDescr
{
    internal GameObject obj;
    internal bool hasObject;
    internal bool dead;
    internal bool paused;
    internal Action begin;
    internal Action<float> apply;
    internal Action<float> onUpdateFloat;
    internal Action<Color> onUpdateColor;

    float time;
    float delay;
    double passed;
    bool started;
    bool pingPong;
    LeanTweenType ease = LeanTweenType.linear;
    Action onComplete;

    internal LTDescr(GameObject obj, float time, Action begin, Action<float> apply)
    {
        this.obj = obj;
        hasObject = obj != null;
        this.time = time;
        this.begin = begin;
        this.apply = apply;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    /// <summary>
    /// Any loop type other than pingPong makes the tween play once here; LeanTween's clamp loop
    /// type restarts it from the beginning instead.
    /// </summary>
    public LTDescr setLoopType(LeanTweenType loopType)
    {
        pingPong = loopType == LeanTweenType.pingPong;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        onUpdateFloat = onUpdate;
        return this;
    }

    public LTDescr setOnUpdate(Action<Color> onUpdate)
    {
        onUpdateColor = onUpdate;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    internal void Step(float dt)
    {
        if (paused)
        {
            return;
        }
        passed += dt;
        if (passed + 1e-4 < delay)
        {
            return;
        }
        if (!started)
        {
            started = true;
            if (begin != null)
            {
                begin();
            }
        }
        float t = time > 0f ? Math.Max(0f, (float)((passed - delay) / time)) : 1f;
        if (pingPong)
        {
            t = t % 2f;
            if (t > 1f)
            {
                t = 2f - t;
            }
        }
        else if (passed - delay + 1e-4 >= time)
        {
            t = 1f;
            dead = true;
        }
        apply(Ease(t));
        if (dead && onComplete != null)
        {
            onComplete();
        }
    }

    float Ease(float t)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case LeanTweenType.easeOutQuad:
                return t * (2f - t);
            case LeanTweenType.easeOutSine:
                return Mathf.Sin(t * Mathf.PI * 0.5f);
            case LeanTweenType.easeOutBack:
                t -= 1f;
                return t * t * ((s + 1f) * t + s) + 1f;
            case LeanTweenType.easeInBack:
                return t * t * ((s + 1f) * t - s);
            default:
                return t;
        }
    }
}
