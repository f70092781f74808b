// Stand-in for the Unity engine: text drawn in the world.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; }
    }
}
