// Stand-in for UnityEngine.YieldInstruction: something a coroutine can yield; it waits while keepWaiting.
namespace UnityEngine
{
    public class YieldInstruction
    {
        internal virtual bool keepWaiting { get { return false; } }
    }
}
