// Stand-in for the Unity engine: a loaded scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int handle;

        internal Scene(string name, int handle)
        {
            this.name = name;
            this.handle = handle;
        }

        public string name { get; }
    }
}
