// Stand-in for the Unity engine: a 2D rigid body; it keeps its state, and no simulation moves it.
namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezeRotation = 4
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public float angularVelocity { get; set; }

        public bool isKinematic { get; set; }

        public RigidbodyConstraints2D constraints { get; set; }

        public void AddForce(Vector2 force)
        {
            if (!isKinematic)
            {
                velocity = new Vector2(velocity.x + force.x * EngineLoop.frameStep, velocity.y + force.y * EngineLoop.frameStep);
            }
        }
    }
}
