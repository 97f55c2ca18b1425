using UnityEngine;

/// <summary>
/// 背景音乐选择播放
/// </summary>
public class MusicChoose_bw : MonoBehaviour
{
    /// <summary>
    /// 播放音乐
    /// </summary>
    public void Play(AudioClip clip, bool loop)
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.clip = clip;
        source.loop = loop;
        source.Play();
    }
}
