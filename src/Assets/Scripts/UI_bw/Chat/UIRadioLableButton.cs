/*
 * On click, sends userData to each non-null object in userDataRecv_Order, in array order, as a
 * SendMessage call to the method named userDataSendMessage. Receivers that lack that method are
 * skipped without error.
 */
using UnityEngine;

/// <summary>
/// 文字页签按钮: 点击时把 userData 发给 userDataRecv_Order 的 userDataSendMessage 方法
/// </summary>
public class UIRadioLableButton : MonoBehaviour
{
    public object userData;

    public GameObject[] userDataRecv_Order;

    public string userDataSendMessage;

    void OnClick()
    {
        if (userDataRecv_Order == null || string.IsNullOrEmpty(userDataSendMessage))
        {
            return;
        }
        foreach (GameObject go in userDataRecv_Order)
        {
            if (go != null)
            {
                go.SendMessage(userDataSendMessage, userData, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
