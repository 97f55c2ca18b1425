// Stand-in for UnityEngine.SendMessageOptions: whether a message without a receiver is reported.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
