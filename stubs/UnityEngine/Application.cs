// Stand-in for the Unity engine: the running application and its data folder.
using System;
using System.IO;

namespace UnityEngine
{
    public enum ThreadPriority
    {
        BelowNormal = 1,
        High = 4
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        public static string persistentDataPath
        {
            get
            {
                // Taken from GAME_DATA_PATH or the temp folder, not Unity's per-platform folder.
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "game-data");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>
        /// Sends OnApplicationFocus(false) once, then ends the run.
        /// </summary>
        public static void Quit()
        {
            if (!EngineLoop.quitRequested)
            {
                EngineLoop.Leave();
            }
            EngineLoop.quitRequested = true;
        }
    }
}
