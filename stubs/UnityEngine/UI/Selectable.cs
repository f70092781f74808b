// Stand-in for the Unity engine: the base of UI controls, which answer only while interactable and not under a non-interactable CanvasGroup.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;

        public bool IsInteractable()
        {
            if (!interactable)
            {
                return false;
            }
            for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.interactable)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
