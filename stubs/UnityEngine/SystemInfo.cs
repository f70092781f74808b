// Stand-in for the Unity engine: facts about the device.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string operatingSystem
        {
            get { return Environment.OSVersion.VersionString; }
        }
    }
}
