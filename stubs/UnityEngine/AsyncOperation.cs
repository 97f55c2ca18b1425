// Stand-in for UnityEngine.AsyncOperation: an engine operation finishing in a later frame (level load, unload).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }

        internal override bool keepWaiting { get { return !isDone; } }
    }
}
