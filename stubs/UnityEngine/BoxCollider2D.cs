// Stand-in for the Unity engine: a box-shaped 2D collider.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
    }
}
