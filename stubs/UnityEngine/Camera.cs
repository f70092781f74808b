// Stand-in for the Unity engine: a camera; Camera.main is the enabled one on an active object tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);

        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.objects)
                {
                    if (go.activeInHierarchy && go.CompareTag("MainCamera"))
                    {
                        foreach (Camera c in go.GetComponents<Camera>())
                        {
                            if (c.enabled)
                            {
                                return c;
                            }
                        }
                    }
                }
                return null;
            }
        }
    }
}
