// Stand-in for the Unity engine: the base of everything attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        /// <summary>
        /// Sends OnDisable but never OnDestroy, which Unity also sends when a script is destroyed.
        /// </summary>
        internal override void Kill(bool messages)
        {
            MonoBehaviour m = this as MonoBehaviour;
            if (!ReferenceEquals(m, null) && m.running)
            {
                m.running = false;
                EngineLoop.Call(m, "OnDisable");
            }
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }
}
