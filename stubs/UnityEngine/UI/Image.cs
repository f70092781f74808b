// Stand-in for the Unity engine: a UI image, which may be partly filled.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public float fillAmount { get; set; } = 1f;
    }
}
