// Stand-in for the Unity engine: a scene load in progress.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int index;
        internal LoadSceneMode mode;

        internal AsyncOperation(int index, LoadSceneMode mode)
        {
            this.index = index;
            this.mode = mode;
        }

        public bool allowSceneActivation { get; set; } = true;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }
}
