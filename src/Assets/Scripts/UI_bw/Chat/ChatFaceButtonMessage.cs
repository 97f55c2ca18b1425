using UnityEngine;

public class ChatFaceButtonMessage : MonoBehaviour
{
    public string m_key;
    public GameObject m_target;
    public string m_functionName;

	// Use this for initialization
	void Start () {
    
	}

	// Update is called once per frame
	void Update () {
    
	}

    /// <summary>
    /// With DontRequireReceiver, a target that lacks m_functionName ignores the click without an
    /// error.
    /// </summary>
    void OnClick()
    {
        m_target.SendMessage(m_functionName, m_key, SendMessageOptions.DontRequireReceiver);
    }

}
