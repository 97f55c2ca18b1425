/*
 * Radio-style tab button: a click, Startstate at Start, an OnChooseButton or Set(true) message, or
 * check = true all run Select. Select unchecks direct siblings under the same parent, checks this
 * button, swaps its sprite and sends user_data to each receiver. Unchecking never selects another
 * button, so a group can end with none checked.
 */
using UnityEngine;

/// <summary>
/// 单选按钮 (页签): 选中时把 user_data 发给 user_data_recvs 的 user_data_send_name 方法, 同级的其它单选按钮取消选中
/// </summary>
public class UIRadioButton : MonoBehaviour
{
    // 未选中时的图片名
    public string UnactiveSprite;

    // 开始时是否选中
    public bool Startstate = false;

    public object user_data;

    public GameObject[] user_data_recvs;

    public string user_data_send_name;

    // 选中时的图片名 (预制里的原图)
    private string mActiveSprite;

    private bool mChecked = false;

    /// <summary>
    /// 是否选中; 设为 true 时取消同级按钮并通知接收者
    /// </summary>
    public bool check
    {
        get { return mChecked; }
        set
        {
            if (value)
            {
                Select();
            }
            else
            {
                mChecked = false;
                ShowState(false);
            }
        }
    }

    void Start()
    {
        if (Startstate)
        {
            // Goes through the full select path, so receivers also get user_data at startup.
            OnClick();
        }
    }

    void OnClick()
    {
        Select();
    }

    // 由代码选中 (SendMessage)
    void OnChooseButton()
    {
        Select();
    }

    // 由代码设置选中状态 (SendMessage)
    void Set(bool state)
    {
        check = state;
    }

    private void Select()
    {
        if (transform.parent != null)
        {
            UIRadioButton[] siblings = transform.parent.GetComponentsInChildren<UIRadioButton>(true);
            foreach (UIRadioButton btn in siblings)
            {
                // GetComponentsInChildren also returns inactive and deeper descendants; the parent
                // test keeps only direct siblings, so nested groups are untouched.
                if (btn != this && btn.transform.parent == transform.parent)
                {
                    // Siblings are cleared without sending anything; only the newly selected
                    // button notifies receivers.
                    btn.mChecked = false;
                    btn.ShowState(false);
                }
            }
        }
        mChecked = true;
        ShowState(true);
        if (user_data_recvs == null || string.IsNullOrEmpty(user_data_send_name))
        {
            return;
        }
        foreach (GameObject go in user_data_recvs)
        {
            if (go != null)
            {
                // With DontRequireReceiver, a receiver without the method is skipped without an
                // error.
                go.SendMessage(user_data_send_name, user_data, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// 选中/未选中的外观: 未选中时换成 UnactiveSprite
    /// </summary>
    protected virtual void ShowState(bool selected)
    {
        UISprite sprite = GetComponentInChildren<UISprite>();
        if (sprite == null || string.IsNullOrEmpty(UnactiveSprite))
        {
            return;
        }
        if (mActiveSprite == null)
        {
            // Caches the sprite's name on first use, before any swap, as the selected look.
            mActiveSprite = sprite.spriteName;
        }
        sprite.spriteName = selected ? mActiveSprite : UnactiveSprite;
    }
}
