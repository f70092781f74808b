// Stand-in for the Unity engine: the base of every engine object, with Unity's null test, Instantiate, Destroy and the finders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null))
            {
                return b.destroyed;
            }
            if (ReferenceEquals(b, null))
            {
                return a.destroyed;
            }
            return false;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal virtual void Kill(bool messages)
        {
            destroyed = true;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!obj)
            {
                return;
            }
            if (t > 0f)
            {
                EngineLoop.destroys.Add(new KeyValuePair<Object, double>(obj, EngineLoop.time + t));
                return;
            }
            // Unlike Unity, which finishes a Destroy only after the current update loop, this stub
            // marks the object destroyed at once.
            obj.Kill(true);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.Root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineLoop.objects)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, null, true, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Clone(original, parent, true, position, rotation);
        }

        static T Clone<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            EngineLoop.loading++;
            try
            {
                copy = CloneTree(source, parent, map);
                copy.name = source.name + "(Clone)";
                if (place)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
                foreach (KeyValuePair<object, object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, map);
                    }
                }
            }
            finally
            {
                EngineLoop.loading--;
            }
            copy.SyncTree();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelf = source.activeSelf;
            go.transform.Attach(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.ToArray())
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component made = go.AddComponent(c.GetType());
                    if (c is Behaviour)
                    {
                        ((Behaviour)made).on = ((Behaviour)c).on;
                    }
                    map[c] = made;
                }
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Namespace == "UnityEngine" || t.Namespace == "UnityEngine.UI" || t.Namespace == "UnityEngine.EventSystems";
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only public fields of script classes are copied, so a private field marked
                    // SerializeField keeps its default in the clone, where Unity's Instantiate
                    // copies it.
                    if ((f.IsPublic || engine) && !f.IsNotSerialized && !f.IsInitOnly)
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            object copy;
            if (value is Object)
            {
                return map.TryGetValue(value, out copy) ? copy : value;
            }
            if (value is UnityEngine.Events.UnityEventBase)
            {
                UnityEngine.Events.UnityEventBase e = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(value.GetType());
                e.calls.AddRange(((UnityEngine.Events.UnityEventBase)value).calls);
                return e;
            }
            if (value is Array)
            {
                Array array = (Array)((Array)value).Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return array;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map));
                }
                return list;
            }
            // Other objects, such as instances of a Serializable class, are shared with the
            // original, whereas Unity gives the clone its own copy of them.
            return value;
        }
    }
}
