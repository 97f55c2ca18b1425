// Stand-in for UnityEngine.AudioClip: a sound asset (no samples are decoded).
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
