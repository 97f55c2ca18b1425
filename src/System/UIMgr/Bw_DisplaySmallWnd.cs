/*
 * Hides the assigned small window and its children from an OnPress message, only while that window
 * is active.
 */
using UnityEngine;

public class DisplaySmallWnd_bw:MonoBehaviour
{
    public GameObject _SmallWnd;

    public DisplaySmallWnd_bw()
    {
    }

    private void OnPress()
    {
        if (this._SmallWnd != null && this._SmallWnd.active)
        {
            this._SmallWnd.SetActiveRecursively(false);
        }
    }
}
