using UnityEngine;

public class ChatButtonResponse : MonoBehaviour
{
    private ChatWindow m_Chat;

    // Use this for initialization
    void Start()
    {
        // Uses the first ChatWindow found at Start.
        m_Chat = (ChatWindow)FindObjectOfType(typeof(ChatWindow));
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        // Flips the same flag as the backtick key in ChatWindow.
        m_Chat.m_bShowInput = !m_Chat.m_bShowInput;
    }
}
