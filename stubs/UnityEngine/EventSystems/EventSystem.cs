// Stand-in for the Unity engine: the UI event system; selecting an object has no effect here.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public void SetSelectedGameObject(GameObject selected)
        {
        }

        void OnEnable()
        {
            current = this;
        }

        void OnDisable()
        {
            if (ReferenceEquals(current, this))
            {
                current = null;
            }
        }
    }
}
