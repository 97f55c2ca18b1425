// Stand-in for EasyMotion2D.SpriteAnimation: plays one of its clips by name; a play lasts the clip's
// length (on Time.deltaTime), after which isPlaying is false.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteAnimation : MonoBehaviour
    {
        readonly List<SpriteAnimationClip> mClips = new List<SpriteAnimationClip>();
        SpriteAnimationClip mPlaying;
        float mTime;

        public bool isPlaying { get { return mPlaying != null; } }

        public void AddClip(SpriteAnimationClip clip)
        {
            if (clip != null && !mClips.Contains(clip)) mClips.Add(clip);
        }

        /// <summary>Removes every clip (and stops).</summary>
        public void Clear()
        {
            StopAll();
            mClips.Clear();
        }

        /// <summary>Starts the clip of that name from its beginning; false when there is none.</summary>
        public bool Play(string name)
        {
            for (int i = 0; i < mClips.Count; ++i)
            {
                if (mClips[i] != null && mClips[i].name == name)
                {
                    mPlaying = mClips[i];
                    mTime = 0f;
                    return true;
                }
            }
            return false;
        }

        public void Stop()
        {
            mPlaying = null;
            mTime = 0f;
        }

        public void StopAll()
        {
            Stop();
        }

        void Update()
        {
            if (mPlaying == null) return;
            mTime += Time.deltaTime;
            if (mTime >= mPlaying.length) Stop();
        }
    }
}
