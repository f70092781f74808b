// Stand-in for the Unity engine: the base of renderers, which draw while enabled.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
}
