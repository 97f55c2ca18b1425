/*
 * Immediate-mode debug chat console. AddChat, fed by ChatInfoEvt while the component is enabled,
 * collects lines that OnGUI draws in a scrolling 300 by 300 box whenever m_bShowInput is on, and
 * the backtick key toggles that flag. Submitting the text field echoes the line locally and, when
 * it starts with "!", passes the rest to GMCommond_bw.Execute.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatWindow : MonoBehaviour
{
    /// <summary>
    /// Starts with the "!" prefix, so the first entry is a command unless it is edited.
    /// </summary>
    string m_name = "!";
    List<GUIContent> m_Chats = new List<GUIContent>();
    Vector2 m_scrollPosition;
    /// <summary>
    /// Set when a line is added; the next OnGUI scrolls to the bottom and clears it.
    /// </summary>
    bool bForceShowLast = false;

    public bool m_bShowInput;

    void OnEnable()
    {
        Singleton<Game>.Instance.ChatInfoEvt += AddChat;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ChatInfoEvt -= AddChat;
    }

    // Update is called once per frame
    void Update()
    {
        // Ignored while the input box has focus, so typing a backtick does not close the window.
        if (Input.GetKeyUp("`") && GUI.GetNameOfFocusedControl() != "inputbox")
        {
            m_bShowInput = !m_bShowInput;
        }
    }

    void AddChat(int channal, string str, int color)
    {
        m_Chats.Add(new GUIContent(str));
        bForceShowLast = true;
    }

    void OnGUI()
    {

        if (m_bShowInput)
        {
            bool bAddItem = Event.current.Equals(Event.KeyboardEvent("return"));

            GUILayout.BeginArea(new Rect(10f, 10f, 300f, 300f), GUI.skin.box);
            GUILayout.BeginVertical();

            m_scrollPosition = GUILayout.BeginScrollView(m_scrollPosition);

            float totalHeight = m_scrollPosition.y;
            {
                totalHeight = 0;
                foreach (GUIContent content in m_Chats)
                {
                    GUILayout.Label(content);
                    // Heights are summed at width 300 to find the scroll offset of the last line.
                    totalHeight += GUI.skin.label.CalcHeight(content, 300);
                }
            }
            GUILayout.EndScrollView();
            if (bForceShowLast)
            {
                m_scrollPosition.y = (int)totalHeight;
                bForceShowLast = false;
            }

            GUI.SetNextControlName("inputbox");
            m_name = GUILayout.TextField(m_name);
            bAddItem |= GUILayout.Button("Enter");
            GUILayout.EndVertical();

            GUILayout.EndArea();

            // Return or the Enter button submits only while the input box has focus and holds
            // text.
            if (bAddItem && GUI.GetNameOfFocusedControl() == "inputbox" && m_name.Length != 0)
            {
				AddChat(0, m_name, 0);

				if (m_name.StartsWith ("!"))
				{
					GMCommond_bw.Execute(m_name.Substring(1));
				}
                m_name = "";
                bForceShowLast = true;
            }
        }
    }
}
