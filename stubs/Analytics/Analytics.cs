// Stand-in for Unity Analytics: custom events are logged and kept in a list.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        public static List<string> sent = new List<string>();

        /// <summary>
        /// Always Ok and only logged; Unity Analytics uploads events and can return errors.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, object> p in eventData)
            {
                pairs.Add(p.Key + "=" + p.Value);
            }
            string line = customEventName + " {" + string.Join(", ", pairs) + "}";
            sent.Add(line);
            Debug.Log("Analytics: " + line);
            return AnalyticsResult.Ok;
        }
    }
}
