/*
 * Channel picker dropdown. A click toggles the choice buttons shown or hidden, tracked by _bOpen,
 * and enabling resets it to closed. SetPersonText shows the private-chat label and closes the
 * list.
 */
using UnityEngine;


public class ChatSelectChannel_bw : MonoBehaviour
{
    public GameObject[] chooseButton;  //选择条
    public UILabel currentChannelText;

    public bool _bOpen;

    public void OnClick()
    {
        if (_bOpen)
        {
            CloseChannelBtn();
        }
        else
        {
            OpenChannelBtn();
        }
    }

    void OnEnable()
    {
        Reset();
    }

    public void DisbleButtons()
    {
        for (int i = 0; i < chooseButton.Length; ++i)
        {
            chooseButton[i].SetActiveRecursively(false);
        }
    }

    public void OpenChannelBtn()
    {
        foreach(GameObject obj in chooseButton)
        {
            obj.SetActiveRecursively(true);
        }

        // _bOpen is only changed here and in CloseChannelBtn, so it matches the buttons' shown
        // state.
        _bOpen = true;
    }

    public void CloseChannelBtn()
    {
        foreach (GameObject obj in chooseButton)
        {
            obj.SetActiveRecursively(false);
        }

        _bOpen = false;
    }

    public void Reset()
    {
        CloseChannelBtn();
    }

    //改变文字
    public void SetPersonText()
    {
        SetCurrentText(ExlDataMgr.GetText(23));
        CloseChannelBtn();
    }

    public void SetCurrentText(string text)
    {
        // Passes the text through the label font's GetPrintText at width 5 before showing it.
        currentChannelText.text = currentChannelText.font.GetPrintText(text, 5, false, true);
    }
}
