// Stand-in for UnityEngine.MonoBehaviour and its coroutines: the host steps each coroutine after
// the frame's Update calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            EngineHost.StartCoroutine(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Coroutine waitFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>
        /// Runs until the next yield that waits: null or a number wait a frame, a Coroutine waits
        /// until it ends, an IEnumerator runs nested.
        /// </summary>
        internal void Step()
        {
            while (!done)
            {
                if (waitFor != null)
                {
                    if (!waitFor.done) { return; }
                    waitFor = null;
                }
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                object yielded = top.Current;
                if (yielded is Coroutine co) { waitFor = co; }
                else if (yielded is IEnumerator nested) { stack.Push(nested); }
                else { return; }
            }
        }
    }
}
