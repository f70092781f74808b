// Stand-in for Unity Analytics: the tracker component that sends its named event.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public class AnalyticsTracker : MonoBehaviour
    {
        public string eventName;

        public void TriggerEvent()
        {
            Analytics.CustomEvent(eventName, new Dictionary<string, object>());
        }
    }
}
