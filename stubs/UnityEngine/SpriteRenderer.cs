// Stand-in for the Unity engine: draws a sprite.
namespace UnityEngine
{
    public enum SpriteMaskInteraction
    {
        None,
        VisibleInsideMask
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;

        public bool flipX { get; set; }

        public SpriteMaskInteraction maskInteraction { get; set; }
    }
}
