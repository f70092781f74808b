// Stand-in for the Unity engine: what StartCoroutine hands back.
namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal Coroutine()
        {
        }
    }
}
