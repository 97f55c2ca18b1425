// Stand-in for UnityEngine.AudioType: the encoding asked of WWW.GetAudioClip.
namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20,
    }
}
