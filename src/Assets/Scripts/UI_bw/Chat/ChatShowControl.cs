/*
 * Switches between the compact and full chat views: enabling shows only the compact one, and a
 * click swaps which one is visible. ReposSimpleUI moves the compact view 104 units up or down,
 * with x pinned to -156.
 */
using UnityEngine;

public class ChatShowControl : MonoBehaviour
{

    public GameObject simpleUI;
    public GameObject MainUI;
    private bool m_FirstOpenMain = false;

    /// <summary>
    /// Tracks which position the compact view is in, so each move applies only once.
    /// </summary>
    private bool m_bBottom = true;
	// Use this for initialization
	void Start () 
    {
        simpleUI.SetActiveRecursively(true);
    }

    void OnEnable()
    {
        MainUI.SetActiveRecursively(false);
        simpleUI.SetActiveRecursively(true);
    }


    public void ReposSimpleUI()
    {
        if (m_bBottom)
        {
            SetToTop();
        }
        else
        {
            SetToBottom();
        }


    }
    public void SetToTop()
    {
        // This guard makes SetToTop do nothing when the view is already at the top, so the 104
        // offset never stacks.
        if (m_bBottom)
        {
            Vector3 pos = simpleUI.transform.localPosition;
            pos.y += 104;
            pos.x = -156;
            simpleUI.transform.localPosition = pos;
            m_bBottom = false;
        }
    }

    public void SetToBottom()
    {
        if (!m_bBottom)
        {
            Vector3 pos = simpleUI.transform.localPosition;
            pos.y -= 104;
            pos.x = -156;
            simpleUI.transform.localPosition = pos;
            m_bBottom = true;
        }
    }


    void OnClick()
    {
        if(simpleUI.active) {
			simpleUI.SetActiveRecursively(false);
            MainUI.SetActiveRecursively(true);
        } else {
			simpleUI.SetActiveRecursively(true);
            MainUI.SetActiveRecursively(false);
        }
    }

}
