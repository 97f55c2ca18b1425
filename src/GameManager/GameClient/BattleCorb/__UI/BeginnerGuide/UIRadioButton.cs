using UnityEngine;

/// <summary>
/// 单选按钮 (页签): 点击时把 user_data 发给 user_data_recvs 的 user_data_send_name 方法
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

    void Start()
    {
        if (Startstate)
        {
            OnClick();
        }
    }

    void OnClick()
    {
        if (user_data_recvs == null || string.IsNullOrEmpty(user_data_send_name))
        {
            return;
        }
        foreach (GameObject go in user_data_recvs)
        {
            if (go != null)
            {
                go.SendMessage(user_data_send_name, user_data, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
