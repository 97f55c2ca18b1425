/*
 * Controls one message box instance. Box is hidden in Awake and shown again in Start. A click on
 * either button notifies listeners and then destroys the box. The listeners are a callback
 * GameObject reached by SendMessage, which is notified first, and then the mOnOK or mOnCancel
 * delegate.
 */
using UnityEngine;

public class UIMessageBoxController : MonoBehaviour
{
    public GameObject Box;
    public MessageBox.OnCancel mOnCancel;
    public MessageBox.OnOK mOnOK;
    public UIImageButton m_CancelBtn;
    public UIImageButton m_OkBtn;
    public UILabel m_LabelMessage;

    private GameObject _CallbackGO;
    private bool _CanCancel = true;
    void OnClickCancel()
    {
        if (_CallbackGO)
        {
            _CallbackGO.SendMessage("OnMessageBoxClickCancel", SendMessageOptions.DontRequireReceiver);
        }

        if (null != mOnCancel)
        {
            mOnCancel();
        }

        // Each click handler ends by destroying the whole box object.
        Destroy(this.gameObject);
    }

    void OnClickOK()
    {
        if (_CallbackGO)
        {
            _CallbackGO.SendMessage("OnMessageBoxClickOK", SendMessageOptions.DontRequireReceiver);
        }

        if (null != mOnOK)
        {
            mOnOK();
        }

        Destroy(this.gameObject);


    }

    // Use this for initialization
    void Start()
    {
        if (null != Box && false == Box.active)
        {
            Box.SetActiveRecursively(true);
        }


        if (null != m_CancelBtn)
        {
            // A cancel button already inactive before Start makes the box OK-only. An active one
            // is switched off and then on again, so its whole hierarchy ends up active.
            if (m_CancelBtn.gameObject.active == false)
            {
                _CanCancel = false;
            }
            else
            {
                  m_CancelBtn.gameObject.SetActiveRecursively(false);
            }
            if (_CanCancel)
            {
                m_CancelBtn.gameObject.SetActiveRecursively(true);
            }
          
        }
    }
    void Awake()
    {
        if (null != Box)
        {
            Box.SetActiveRecursively(false);
        }
    }

    public string Message
    {
        get { return m_LabelMessage.text; }
        set { m_LabelMessage.text = value; }
    }

    public GameObject CallbackGO
    {
        set { _CallbackGO = value; }
    }
}
