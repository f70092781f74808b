// Stand-in for TextMesh Pro: the world-space text component.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Behaviour
    {
    }
}
