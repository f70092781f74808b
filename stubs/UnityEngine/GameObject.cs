// Stand-in for the Unity engine: a scene object holding its transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal int scene;
        internal bool keep;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            scene = SceneManagement.SceneManager.NewObjectScene;
            EngineLoop.objects.Add(this);
            Transform t = Array.Exists(components, c => typeof(RectTransform).IsAssignableFrom(c)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            this.components.Add(t);
            transform = t;
            foreach (Type c in components)
            {
                if (!typeof(Transform).IsAssignableFrom(c))
                {
                    AddComponent(c);
                }
            }
        }

        public static IEnumerable<GameObject> all
        {
            get { return EngineLoop.objects.ToArray(); }
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is accepted; Unity throws when a tag that is not defined is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is kept; Unity rejects layers outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed)
            {
                return;
            }
            activeSelf = value;
            SyncTree();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour)
            {
                ((MonoBehaviour)c).Sync();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return EngineLoop.objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }

        internal void SyncTree()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    ((MonoBehaviour)c).Sync();
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.SyncTree();
            }
        }

        internal override void Kill(bool messages)
        {
            if (destroyed)
            {
                return;
            }
            if (messages)
            {
                SendDestroyMessages();
            }
            if (!ReferenceEquals(transform.parent, null))
            {
                transform.parent.children.Remove(transform);
            }
            MarkDestroyed();
        }

        /// <summary>
        /// Sends OnDisable down the tree but no OnDestroy, which Unity sends to each destroyed
        /// script.
        /// </summary>
        void SendDestroyMessages()
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (!ReferenceEquals(m, null) && m.running)
                {
                    m.running = false;
                    EngineLoop.Call(m, "OnDisable");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.SendDestroyMessages();
            }
        }

        void MarkDestroyed()
        {
            destroyed = true;
            EngineLoop.objects.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }
}
