// Stand-in for the Unity engine: the base of scripts, whose messages the engine calls by name.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool running;

        internal void Sync()
        {
            if (EngineLoop.loading > 0 || destroyed)
            {
                return;
            }
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                EngineLoop.Call(this, "Awake");
            }
            bool active = gameObject.activeInHierarchy;
            bool run = active && on && !destroyed;
            if (run != running)
            {
                running = run;
                EngineLoop.Call(this, run ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                EngineLoop.StopRoutines(this, null, null);
            }
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.routines.Add(new Routine(this, methodName, null, EngineLoop.time + time));
        }

        public void CancelInvoke()
        {
            EngineLoop.StopRoutines(this, null, false);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.StopRoutines(this, methodName, false);
        }

        /// <summary>
        /// Unlike Unity, which logs an error and starts nothing when the object is inactive, this
        /// stub starts the coroutine anyway.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Begin((IEnumerator)EngineLoop.Call(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.StopRoutines(this, methodName, true);
        }

        Coroutine Begin(IEnumerator body, string methodName)
        {
            Routine r = new Routine(this, methodName, body, 0);
            EngineLoop.routines.Add(r);
            r.Step();
            return new Coroutine();
        }
    }
}
