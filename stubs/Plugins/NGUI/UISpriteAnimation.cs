// Stand-in for NGUI 2.x UISpriteAnimation (with the game's m_IsPlayEndDestory): steps the sprite on the
// same object through the atlas sprites whose names start with namePrefix, framesPerSecond a second.
// A play that does not loop stops on its last frame, and then destroys the object if m_IsPlayEndDestory,
// else (the game's change) deactivates it, ready to play again from the first frame when shown again.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = true;
    public bool m_IsPlayEndDestory = true;

    UISprite mSprite;
    List<string> mNames = new List<string>();
    float mDelta;
    int mIndex;

    void Start()
    {
        mSprite = GetComponent<UISprite>();
        mNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
        {
            List<UIAtlas.Sprite> sprites = mSprite.atlas.spriteList;
            for (int i = 0; i < sprites.Count; ++i)
                if (string.IsNullOrEmpty(namePrefix) || sprites[i].name.StartsWith(namePrefix)) mNames.Add(sprites[i].name);
            mNames.Sort(string.CompareOrdinal);
        }
        mIndex = 0;
        mDelta = 0f;
        if (mNames.Count > 0) mSprite.spriteName = mNames[0];
    }

    void Update()
    {
        if (mNames.Count < 2 || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (mDelta >= rate)
        {
            mDelta -= rate;
            if (mIndex + 1 >= mNames.Count)
            {
                if (!loop)
                {
                    if (m_IsPlayEndDestory)
                    {
                        enabled = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        mIndex = 0;
                        mDelta = 0f;
                        mSprite.spriteName = mNames[0];
                        gameObject.SetActive(false);
                    }
                    return;
                }
                mIndex = 0;
            }
            else
            {
                ++mIndex;
            }
            mSprite.spriteName = mNames[mIndex];
        }
    }
}
