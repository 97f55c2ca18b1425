/*
 * Keeps one page of a tab set visible. OnTurnToPage checks the index, forwards it to pageCell0 and
 * records it. LeavePage then hides every other page, shows the recorded one and highlights its tab
 * button.
 */
using UnityEngine;

public class LeaguePageController : UIPageSliderMgr_bw {
    public LeaguePageController() {
        m_LastPage = 0;
    }

    private int m_LastPage;

    public void LeavePage() {
        if (this.pages != null)
        {
            for (int i = 0; i < this.pages.Length; i++)
            {
                if (this.pages[i].active && i != m_LastPage)
                {
                    this.pages[i].SetActiveRecursively(false);
                }
            }
            // The page is activated only if it is inactive, so a page already on screen is not
            // activated again.
            if (m_LastPage >= 0 && m_LastPage < this.pages.Length && !this.pages[m_LastPage].active)
            {
                this.pages[m_LastPage].SetActiveRecursively(true);
            }
            if (this.pageBtns != null && this.pageBtns.Length != 0)
            {
                ButtonSelectControl(pageBtns[m_LastPage]);
            }
        }
    }

    void OnTurnToPage(int page)
    {
        if (this.pages != null && page >= 0 && page < pages.Length)
        {
            if (this.pageCell0 != null)
            {
                // DontRequireReceiver lets pageCell0 lack an OnTurnToPage handler without raising
                // an error.
                this.pageCell0.SendMessage("OnTurnToPage", page, SendMessageOptions.DontRequireReceiver);
            }
            m_LastPage = page;
            LeavePage();
        }
    }

    public void ButtonSelectControl (GameObject button)
    {
        // Child 2 of each tab button is its highlight image; buttons with fewer than three
        // children are ignored.
        if (button.transform.childCount > 2)
        {
            GameObject btnImage = button.transform.GetChild(2).gameObject;

            if (pageBtns != null)
            {
                foreach (GameObject pageBtn in pageBtns)
                {
                    if (pageBtn != null && pageBtn != button)
                    {
                        // Every other button's highlight is hidden, leaving only the chosen one
                        // lit.
                        UISprite sprite = pageBtn.transform.GetChild(2).GetComponent<UISprite>();
                        sprite.gameObject.SetActiveRecursively(false);
                    }
                }
            }

            if (btnImage != null && !btnImage.active)
            {
                btnImage.SetActiveRecursively(true);
            }
        }
    }
}
