// Stand-in for TextMesh Pro: the Canvas text component.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
    }
}
