// Stand-in for the FantomLib Android plug-in: a toast is logged.
using UnityEngine;

namespace FantomLib
{
    public static class AndroidPlugin
    {
        public static void ShowToast(string message, bool longDuration)
        {
            Debug.Log("Toast: " + message);
        }
    }
}
