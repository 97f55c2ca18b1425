/*
 * Edits the union notice. Each frame a counter label shows the current length against 128. A click
 * sends non-empty text to the parent's LeagueInfoUI and closes the dialog.
 */
using UnityEngine;

public class LeagueModifyNotice : MonoBehaviour {
    private static readonly int MaxInputNum = 128;
    public UILabel m_TitleLabel;
    public UILabel m_NoticeLabel;
    public UILabel m_NumLabel;
    public UIButtonText m_ConfirmBtn;

    void Start()
    {
        m_TitleLabel.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3207);
        m_ConfirmBtn.SetText(ExlDataMgr.GetText(GCGameText_bw.GC_Text_4));
        m_NumLabel.text = string.Format("{0} : [00ff00]{1:d}[-] / {2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3216), 0, MaxInputNum);
    }

    void Update()
    {
        string noticeString = m_NoticeLabel.text;
        // Newlines and pipe characters are left out of the count, so ab, a newline, cd and a pipe
        // count as 4.
        noticeString = noticeString.Replace("\n", string.Empty);
        noticeString = noticeString.Replace("|", string.Empty);
        int noticeStrLength = noticeString.Length;
        m_NumLabel.text = string.Format("{0} : [00ff00]{1:d}[-] / {2:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3216), noticeStrLength, MaxInputNum);
    }

    public void InitData(string m_content)
    {
        // Null or empty content leaves the label's current text in place.
        if (m_content == null || m_content == string.Empty)
        {
            return;
        }

        m_NoticeLabel.text = m_content;
    }

    void OnClick()
    {
        if (m_NoticeLabel.text != null && m_NoticeLabel.text != string.Empty)
        {
            transform.parent.gameObject.GetComponent<LeagueInfoUI>().ModifyLeagueNotice(this.m_NoticeLabel.text);
        }
        // The dialog closes whether or not anything was sent.
        Destroy(this.gameObject);
    }
}
