// Stand-in for the Unity engine: draws a trail behind a moving object.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
    }
}
