/*
 * Plays a clip on this GameObject's AudioSource, adding one the first time none is attached. The
 * win and fail helpers load a named clip through the bundle manager and play it once without
 * looping.
 */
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
        // Assigning a new clip and calling Play replaces whatever this source was playing.
        source.clip = clip;
        source.loop = loop;
        source.Play();
    }

    /// <summary>
    /// 胜利音乐
    /// </summary>
    public void PlayWinMusic()
    {
        Play(Global.Instance.BundleManagerN.LoadMusic("win"), false);
    }

    /// <summary>
    /// 失败音乐
    /// </summary>
    public void PlayFailMusic()
    {
        Play(Global.Instance.BundleManagerN.LoadMusic("fail"), false);
    }
}
