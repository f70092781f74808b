// Stand-in for the Unity engine: 2D physics, where the host reports which objects start and stop touching.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore)
            {
                ignoredPairs.Add((collider1, collider2));
                ignoredPairs.Add((collider2, collider1));
            }
            else
            {
                ignoredPairs.Remove((collider1, collider2));
                ignoredPairs.Remove((collider2, collider1));
            }
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            (int, int) pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore)
            {
                ignoredLayers.Add(pair);
            }
            else
            {
                ignoredLayers.Remove(pair);
            }
        }

        public static void Touch(GameObject a, GameObject b)
        {
            Contact(a, b, "Enter");
        }

        public static void Untouch(GameObject a, GameObject b)
        {
            Contact(a, b, "Exit");
        }

        static void Contact(GameObject a, GameObject b, string phase)
        {
            Collider2D ca = FirstEnabled(a);
            Collider2D cb = FirstEnabled(b);
            // Only the first enabled collider of each object takes part, and no Rigidbody2D is
            // needed, whereas Unity reports each collider pair and needs a Rigidbody2D on at least
            // one side.
            if (ReferenceEquals(ca, null) || ReferenceEquals(cb, null) || !a.activeInHierarchy || !b.activeInHierarchy
                || ignoredPairs.Contains((ca, cb)) || ignoredLayers.Contains((Math.Min(a.layer, b.layer), Math.Max(a.layer, b.layer))))
            {
                return;
            }
            if (ca.isTrigger || cb.isTrigger)
            {
                Send(a, "OnTrigger" + phase + "2D", cb);
                Send(b, "OnTrigger" + phase + "2D", ca);
            }
            else
            {
                Collision2D toA = new Collision2D(b, cb);
                Collision2D toB = new Collision2D(a, ca);
                Send(a, "OnCollision" + phase + "2D", toA);
                Send(b, "OnCollision" + phase + "2D", toB);
            }
        }

        static Collider2D FirstEnabled(GameObject go)
        {
            foreach (Collider2D c in go.GetComponents<Collider2D>())
            {
                if (c.enabled)
                {
                    return c;
                }
            }
            return null;
        }

        static void Send(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
            {
                if (!m.destroyed)
                {
                    EngineLoop.Call(m, message, argument);
                }
            }
        }

        internal static void Clear()
        {
            ignoredPairs.Clear();
            ignoredLayers.Clear();
        }
    }
}
