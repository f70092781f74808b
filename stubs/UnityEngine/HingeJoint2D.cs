// Stand-in for the Unity engine: a 2D hinge joint.
namespace UnityEngine
{
    public class HingeJoint2D : Behaviour
    {
    }
}
