// Stand-in for the Unity engine: the player loop, run frame by frame by the host.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float frameStep = 0.02f;
        public static bool quitRequested;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static int loading;
        internal static bool inFrame;
        internal static int frameCount;
        internal static double time;
        internal static double unscaledTime;
        static float fixedTime;
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        const double Epsilon = 1e-4;

        public static void Frame()
        {
            inFrame = true;
            try
            {
                frameCount++;
                // Every frame lasts exactly frameStep seconds, not measured real time as in Unity.
                Time.unscaledDeltaTime = frameStep;
                Time.deltaTime = frameStep * Time.timeScale;
                unscaledTime += frameStep;
                time += Time.deltaTime;
                Input.NextFrame();
                List<MonoBehaviour> scripts = Scripts();
                foreach (MonoBehaviour m in scripts)
                {
                    if (m.running && !m.started)
                    {
                        m.started = true;
                        Call(m, "Start");
                    }
                }
                fixedTime += Time.deltaTime;
                // Fixed steps are frameStep long rather than a separate fixed timestep; the 0.999
                // factor absorbs float drift so a time scale of 1 gives one FixedUpdate per frame,
                // while 0.5 gives one every second frame.
                while (fixedTime >= frameStep * 0.999f)
                {
                    fixedTime -= frameStep;
                    Run(scripts, "FixedUpdate");
                }
                // No LateUpdate pass follows, unlike Unity's loop.
                Run(scripts, "Update");
                RunRoutines();
                foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                {
                    if (time + Epsilon >= d.Value)
                    {
                        destroys.Remove(d);
                        Object.Destroy(d.Key);
                    }
                }
                SceneManagement.SceneManager.EndOfFrame();
            }
            finally
            {
                inFrame = false;
            }
        }

        public static void Advance(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / frameStep - 1e-3);
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.Kill(false);
            }
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            loading = 0;
            inFrame = false;
            frameCount = 0;
            time = 0;
            unscaledTime = 0;
            fixedTime = 0;
            Time.deltaTime = 0;
            Time.unscaledDeltaTime = 0;
            Time.timeScale = 1;
            quitRequested = false;
            SceneManagement.SceneManager.Clear();
            Physics2D.Clear();
            Input.Clear();
            PlayerPrefs.Clear();
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            return scripts;
        }

        static void Run(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour m in scripts)
            {
                if (m.running && m.started)
                {
                    Call(m, message);
                }
            }
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.dead || r.owner.destroyed)
                {
                    r.dead = true;
                }
                else if (r.body == null && time + Epsilon >= r.at)
                {
                    r.dead = true;
                    Call(r.owner, r.name);
                }
                else if (r.body != null && r.frame < frameCount && time + Epsilon >= r.at)
                {
                    r.Step();
                }
            }
            routines.RemoveAll(r => r.dead);
        }

        internal static void StopRoutines(MonoBehaviour owner, string name, bool? coroutines)
        {
            foreach (Routine r in routines)
            {
                if (ReferenceEquals(r.owner, owner) && (name == null || r.name == name) && (coroutines == null || coroutines == (r.body != null)))
                {
                    r.dead = true;
                }
            }
        }

        internal static object Call(MonoBehaviour target, string name, params object[] args)
        {
            Type type = target.GetType();
            var key = (type, name, args.Length);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length == args.Length)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// The player leaves: the active scripts hear that the game lost focus.
        /// </summary>
        internal static void Leave()
        {
            // Unity also sends OnApplicationQuit when quitting; only the focus message is sent
            // here.
            foreach (MonoBehaviour m in Scripts())
            {
                if (m.running)
                {
                    Call(m, "OnApplicationFocus", false);
                }
            }
        }
    }
}
