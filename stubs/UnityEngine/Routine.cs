// Stand-in for the Unity engine: a pending Invoke or a running coroutine of a script.
using System.Collections;

namespace UnityEngine
{
    internal sealed class Routine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal double at;
        internal int frame;
        internal bool dead;

        internal Routine(MonoBehaviour owner, string name, IEnumerator body, double at)
        {
            this.owner = owner;
            this.name = name;
            this.body = body;
            this.at = at;
        }

        internal void Step()
        {
            frame = EngineLoop.frameCount;
            try
            {
                if (!body.MoveNext())
                {
                    dead = true;
                    return;
                }
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                dead = true;
                return;
            }
            // Other yields get no wait time; Unity waits for a yielded coroutine or AsyncOperation
            // to finish.
            at = body.Current is WaitForSeconds ? EngineLoop.time + ((WaitForSeconds)body.Current).seconds : 0;
        }
    }
}
