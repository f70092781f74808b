// Stand-in for the Unity engine: the base of 2D colliders.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }
}
