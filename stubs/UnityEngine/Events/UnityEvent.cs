// Stand-in for the Unity engine: events with zero, one or two arguments, calling their listeners in order.
using System;

namespace UnityEngine.Events
{
    /// <summary>
    /// Holds only listeners added in code and has no RemoveListener; Unity's events also call
    /// persistent listeners set in the inspector.
    /// </summary>
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in calls.ToArray())
            {
                ((UnityAction)call)();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in calls.ToArray())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate call in calls.ToArray())
            {
                ((UnityAction<T0, T1>)call)(arg0, arg1);
            }
        }
    }
}
