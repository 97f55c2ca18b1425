/*
 * Caches the UIRadioLableButton on its object when enabled, alongside a page type number.
 */
using UnityEngine;

//选项卡
public class ChatPageButton: MonoBehaviour
{
    //这个的pagetype分为： 世界，公会，私聊
	public int pageType;

    public UIRadioLableButton Button;

    void OnEnable()
    {
        Button = gameObject.GetComponent<UIRadioLableButton>();
    }
}
