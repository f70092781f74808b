// Stand-in for the Unity engine: what a script is told about a 2D collision.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(GameObject gameObject, Collider2D collider)
        {
            this.gameObject = gameObject;
            this.collider = collider;
        }

        public GameObject gameObject { get; }

        public Collider2D collider { get; }
    }
}
