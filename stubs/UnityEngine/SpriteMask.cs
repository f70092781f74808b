// Stand-in for the Unity engine: a mask that sprites may show inside.
namespace UnityEngine
{
    public class SpriteMask : Renderer
    {
    }
}
