// Stand-in for the Unity engine: scene loading, where each build index is made by a builder the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        static Dictionary<int, KeyValuePair<string, Action>> builders = new Dictionary<int, KeyValuePair<string, Action>>();
        static List<Scene> loaded = new List<Scene>();
        static List<int> pending = new List<int>();
        static List<AsyncOperation> operations = new List<AsyncOperation>();
        static Scene active;
        static Scene building;
        static int handles;

        internal static int NewObjectScene
        {
            get { return EngineLoop.loading > 0 && building.handle != 0 ? building.handle : active.handle; }
        }

        public static void RegisterBuilder(int buildIndex, string name, Action build)
        {
            builders[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (EngineLoop.inFrame)
            {
                pending.Add(sceneBuildIndex);
            }
            else
            {
                // Outside a frame the scene loads at once here, whereas Unity always finishes a
                // LoadScene in the next frame.
                Load(sceneBuildIndex, LoadSceneMode.Single);
            }
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation(sceneBuildIndex, mode);
            operations.Add(operation);
            return operation;
        }

        public static bool UnloadScene(string sceneName)
        {
            int i = loaded.FindIndex(s => s.name == sceneName);
            if (i < 0)
            {
                return false;
            }
            int handle = loaded[i].handle;
            loaded.RemoveAt(i);
            DestroyRoots(go => go.scene == handle);
            if (active.handle == handle)
            {
                active = loaded.Count > 0 ? loaded[loaded.Count - 1] : new Scene();
            }
            return true;
        }

        internal static void EndOfFrame()
        {
            List<int> loads = new List<int>(pending);
            pending.Clear();
            foreach (int index in loads)
            {
                Load(index, LoadSceneMode.Single);
            }
            foreach (AsyncOperation operation in operations.ToArray())
            {
                if (operation.allowSceneActivation && operation.progress >= 0.9f)
                {
                    operations.Remove(operation);
                    Load(operation.index, operation.mode);
                    operation.progress = 1f;
                    operation.isDone = true;
                }
                else
                {
                    operation.progress = 0.9f;
                }
            }
        }

        static void Load(int index, LoadSceneMode mode)
        {
            // An index with no registered builder throws here, whereas Unity logs an error and
            // loads nothing.
            KeyValuePair<string, Action> builder = builders[index];
            if (mode == LoadSceneMode.Single)
            {
                loaded.Clear();
                DestroyRoots(go => true);
            }
            Scene scene = new Scene(builder.Key, ++handles);
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single || active.handle == 0)
            {
                active = scene;
            }
            building = scene;
            EngineLoop.loading++;
            try
            {
                builder.Value();
            }
            finally
            {
                EngineLoop.loading--;
                building = new Scene();
            }
            foreach (GameObject go in EngineLoop.objects.ToArray())
            {
                if (go.scene == scene.handle)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour)
                        {
                            ((MonoBehaviour)c).Sync();
                        }
                    }
                }
            }
        }

        static void DestroyRoots(Predicate<GameObject> match)
        {
            foreach (GameObject go in EngineLoop.objects.ToArray())
            {
                if (ReferenceEquals(go.transform.parent, null) && !go.keep && match(go))
                {
                    go.Kill(true);
                }
            }
        }

        internal static void Clear()
        {
            builders.Clear();
            loaded.Clear();
            pending.Clear();
            operations.Clear();
            active = new Scene();
            building = new Scene();
        }
    }
}
