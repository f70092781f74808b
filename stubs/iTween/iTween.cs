// Working replacement for the iTween plug-in: position and rotation shakes, run from a hidden object kept across scenes.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    class Shake
    {
        public GameObject obj;
        public bool rotation;
        public bool local;
        public bool realTime;
        public Vector3 amount;
        public float time;
        public double passed;
        public Vector3 startPosition;
        public Quaternion startRotation;
        public Vector3 startAngles;
        public bool done;
    }

    /// <summary>
    /// Real iTween adds its component to the target object; this stub runs every shake from one
    /// hidden object, made on first use and kept across scene loads.
    /// </summary>
    static iTween instance;
    List<Shake> shakes = new List<Shake>();

    static List<Shake> Shakes
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("~iTween");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<iTween>();
            }
            return instance.shakes;
        }
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd trailing argument is silently dropped here, whereas real iTween logs an error and
        // returns null for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Begin(target, args, false);
    }

    public static void ShakeRotation(GameObject target, Hashtable args)
    {
        Begin(target, args, true);
    }

    static void Begin(GameObject target, Hashtable args, bool rotation)
    {
        foreach (Shake old in Shakes)
        {
            if (old.obj == target && old.rotation == rotation)
            {
                End(old);
            }
        }
        Shake s = new Shake();
        s.obj = target;
        s.rotation = rotation;
        s.amount = args.ContainsKey("amount") ? (Vector3)args["amount"] : Vector3.zero;
        s.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        s.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        s.realTime = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
        Transform tr = target.transform;
        s.startPosition = s.local ? tr.localPosition : tr.position;
        s.startRotation = s.local ? tr.localRotation : tr.rotation;
        s.startAngles = s.local ? tr.localEulerAngles : tr.eulerAngles;
        Shakes.Add(s);
    }

    static void End(Shake s)
    {
        s.done = true;
        if (s.obj == null)
        {
            return;
        }
        Transform tr = s.obj.transform;
        if (s.rotation && s.local)
        {
            tr.localRotation = s.startRotation;
        }
        else if (s.rotation)
        {
            tr.rotation = s.startRotation;
        }
        else if (s.local)
        {
            tr.localPosition = s.startPosition;
        }
        else
        {
            tr.position = s.startPosition;
        }
    }

    void Update()
    {
        foreach (Shake s in shakes.ToArray())
        {
            if (s.done)
            {
                continue;
            }
            if (s.obj == null)
            {
                s.done = true;
                continue;
            }
            float dt = s.realTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (dt <= 0f)
            {
                continue;
            }
            s.passed += dt;
            if (s.passed + 1e-4 >= s.time)
            {
                End(s);
                continue;
            }
            float k = 1f - (float)(s.passed / s.time);
            Vector3 offset = new Vector3(Random.Range(-s.amount.x, s.amount.x), Random.Range(-s.amount.y, s.amount.y), Random.Range(-s.amount.z, s.amount.z)) * k;
            Transform tr = s.obj.transform;
            if (s.rotation && s.local)
            {
                tr.localRotation = Quaternion.Euler(s.startAngles + offset);
            }
            else if (s.rotation)
            {
                tr.rotation = Quaternion.Euler(s.startAngles + offset);
            }
            else if (s.local)
            {
                tr.localPosition = s.startPosition + offset;
            }
            else
            {
                tr.position = s.startPosition + offset;
            }
        }
        shakes.RemoveAll(s => s.done);
    }

    public static void Stop()
    {
        foreach (Shake s in Shakes)
        {
            End(s);
        }
        Shakes.Clear();
    }

    public static void Stop(GameObject target)
    {
        foreach (Shake s in Shakes)
        {
            if (s.obj == target)
            {
                End(s);
            }
        }
        Shakes.RemoveAll(s => s.done);
    }
}
