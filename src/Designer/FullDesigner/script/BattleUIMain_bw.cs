using UnityEngine;
using System.Collections.Generic;


public class BattleUIMain_bw : MonoBehaviour 
{
    public GameObject _battleUIPrefab;

    public GameObject _battleBtnBefore;

    public GameObject _battleBtnNext;

    public BattleCrossUI_bw _battleCrossUI;
    public UIPanel _battleUIParent;
    public UIPageSliderMgr_bw _pageSliderMgr;
    private List<BattleUI> _battleUIList = new List<BattleUI>();
    private int _currentBattleId = -1; // now selected battle id
    /// <summary>
    /// Static, so the selected battle type is shared by all instances and persists after this
    /// object is destroyed.
    /// </summary>
    public static bool NormalBattle = true;

	/// <summary>
	/// Raises the turn stop event.Call by PageSliderMgr
	/// </summary>
	public void OnTurnStop(int index)
	{
        // index must be a valid position in _battleUIList.
        BattleUI battleUI = _battleUIList[index]; // find the BattleUI that binds the battle id
        _currentBattleId = battleUI.mBattleID;    // get the current battle id

        //different btn judge whether to enable
        _battleBtnBefore.GetComponentInChildren<UIImageButton>().enable = Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId - 1);
        _battleBtnNext.GetComponentInChildren<UIImageButton>().enable = Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId + 1);
        //when enter the new battle page, turn uppdating star for star panel shining bright
        Game.BattleSysMgr.UpdateSceneStar = -1;
        
        if (_battleCrossUI != null)
        {
            _battleCrossUI.mBattleName.text = (string)ExlDataMgr.Chapters.GetField(_currentBattleId, ExlField_Chapters.ChaptersName);
        }

	}

    public void MapBefore()
    {
        if (Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId - 1))
        {
            _currentBattleId--;
            for (int i = 0; i < _battleUIList.Count; i++)
            {
                if (_battleUIList[i].mBattleID == _currentBattleId)
                {
                    _pageSliderMgr.SimulatorOnClickTurnPageWithoutButton(i);
                    break;
                }
            }
        }
    }
	
	void OnDisable()
	{
        Game.BattleSysMgr.GuideCopy = -1;
        Game.BattleSysMgr.UpdateSceneStar = -1;
	}

    public void MapNext()
    {
        if (Game.BattleSysMgr.IfBattleOpened_bw(_currentBattleId + 1))
        {
            _currentBattleId++;
            for (int i = 0; i < _battleUIList.Count; i++)
            {
                if (_battleUIList[i].mBattleID == _currentBattleId)
                {
                    _pageSliderMgr.SimulatorOnClickTurnPageWithoutButton(i);
                    break;
                }
            }       
        }
    }
	
	/// <summary>
	/// Returns false when the guide copy's battle id belongs to the other battle type.
	/// _currentBattleId is still overwritten in that case.
	/// </summary>
	bool SetCurrentBattleId(bool TurnCurrentBattle=true)
    {
        if (Game.BattleSysMgr.GuideCopy != -1 && TurnCurrentBattle)
        {
			_currentBattleId = (int)ExlDataMgr.GameCopy.GetField(Game.BattleSysMgr.GuideCopy, ExlField_GameCopy.TownsType);
			if ((NormalBattle && _currentBattleId >= 100) || (!NormalBattle && _currentBattleId < 100))
			{
				return false;
			}
            return true;
        }
        else
        {
            if (NormalBattle)
            {
                _currentBattleId = Game.BattleSysMgr.LastBattleId;
            }
            else
            {
                _currentBattleId = Game.BattleSysMgr.LastEliteBattleId;
            }
            return true;
        }
    }

    /// <summary>
    /// Widens the clip on screens wider than 3:2. For example, 1920x1080 gives a ratio of 1.778, so
    /// z = 960 * 1.185 + 2 ≈ 1139.8. At exactly 1.5 both branches give 962, so the width has no
    /// jump at the boundary.
    /// </summary>
    Vector4 SetPanelClip_bw()
    {
        Vector4 clipRange = _battleUIParent.clipRange;

        float maxRatio = 1.5f;
        float currentScreenRatio = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height;
        if (currentScreenRatio >= maxRatio)
        {
            clipRange.z = 960 * (currentScreenRatio / maxRatio) + 2;
        }
        else
        {
            clipRange.z = 962;
        }
        _battleUIParent.clipRange = clipRange;
        return clipRange;
    }

    /// <summary>
    /// If the current id has no page, it falls back to the last page. That is the last opened id of
    /// this type, because pages follow the order of OpenedBattleList.
    /// </summary>
    void TurnBattlePage(bool TurnCurrentBattle = true)
    {
        if (!SetCurrentBattleId(TurnCurrentBattle))
        {
            Debug.Log("Current battle id is not current battle type");
            return;
        }
        int index = 0;
        bool find = false;
        foreach (BattleUI ui in _battleUIList)
        {
            if (ui.mBattleID == _currentBattleId)
            {
                _pageSliderMgr.SimulatorOnClickTurnPageImmediately(index);
                find = true;
                break;
            }
            index++;
        }

        //if guide copy is empty, then turn page to the before newly page
        if (_battleUIList != null && _battleUIList.Count > 0 && !find)
        {
			_pageSliderMgr.SimulatorOnClickTurnPageImmediately(_battleUIList.Count - 1);
        }
    }
 
    /// <summary>
    /// Battle ids below 100 are normal and 100 to 199 are elite. A guide copy whose id is 200 or
    /// above leaves the static NormalBattle at whatever value it already had.
    /// </summary>
    void Awake()
    {
        //1:judge now is the elite battle or not
        //2:if senior guide is exist, then battle type is depend on the senior guide
	    if (Game.BattleSysMgr.GuideCopy != -1)
        {
			_currentBattleId = (int)ExlDataMgr.GameCopy.GetField(Game.BattleSysMgr.GuideCopy, ExlField_GameCopy.TownsType);
            if (_currentBattleId < 100)//normal battle id can't larger than 100
            {
                NormalBattle = true;
            }
            else if(_currentBattleId >= 100 && _currentBattleId < 200)//elite battle id between [100~200
            {
                NormalBattle = false;
            }
        }
        else
        {
            _currentBattleId = Game.BattleSysMgr.LastBattleId;
            NormalBattle = true;
        }
        CreateBattleUI(NormalBattle, true);
    }

    //create the related battle ui differ from the normal battle or elite battle
    public void CreateBattleUI(bool normalBattle, bool TurnCurrentBattle=true)
    {
        // Clears the old pages first so that switching between normal and elite does not stack
        // pages in the slider.
        EmptyBattleList_bw();
        
        NormalBattle = normalBattle;
        
        // Must run after NormalBattle is set, because the id source depends on it.
        SetCurrentBattleId(TurnCurrentBattle);

        Vector4 clipRange = SetPanelClip_bw();//This is the mask for overlay

        List<int> openedBattleList = Game.BattleSysMgr.OpenedBattleList;
        foreach(int id in openedBattleList)
        {
            //if id not qualified with the current battle type, continue to the next one
            if ( (normalBattle && id >= 100) || (!normalBattle && id < 100))
            {
                continue;
            }
            // The page width comes from the clip width set above, truncated to int.
            GameObject pageObject = UIPageSliderTools_bw.AddGameBattleMapOnePage(_pageSliderMgr, _battleUIPrefab, (int)clipRange.z);
            BattleUI battleUI = pageObject.GetComponent<BattleUI>();
            battleUI.mBattleID = id;
            battleUI.TreasureUI = _battleCrossUI;
            // Only the page of the current battle loads its map. Other pages are created without
            // one.
            if (_currentBattleId == id)
            {
                if (normalBattle)
                {
                    battleUI.LoadMap();
                }
                else
                {
                    battleUI.LoadEliteMap();
                }
            }
            _battleUIList.Add(battleUI);                      
        }
        //default the battle name is the first battle name
        if (_battleUIList.Count > 0)
        {
            if (_battleCrossUI != null)
            {
                _battleCrossUI.mBattleName.text = (string)ExlDataMgr.Chapters.GetField(_battleUIList[0].mBattleID, ExlField_Chapters.ChaptersName);
            }
        }
        else
        {
            // The placeholder page is not added to _battleUIList, so TurnBattlePage finds no page
            // and does not turn.
            if (!normalBattle)
            {
                //if battle list is null, then add battle id = 100, which is the first elite battle
                GameObject pageObject = UIPageSliderTools_bw.AddGameBattleMapOnePage(_pageSliderMgr, _battleUIPrefab, (int)clipRange.z);
                BattleUI battleUI = pageObject.GetComponent<BattleUI>();
                battleUI.mBattleID = 100;
                battleUI.TreasureUI = _battleCrossUI;
                battleUI.LoadEmptyEliteMap();
            }
        }
        TurnBattlePage(TurnCurrentBattle);
    }

    void EmptyBattleList_bw()
    {
        if (_battleUIList != null && _battleUIList.Count > 0)
        {
            foreach (BattleUI ui in _battleUIList)
            {
                GameObject.Destroy(ui.gameObject);
            }
            _battleUIList.Clear();
        }
        // The slider is reset even when there were no pages to destroy.
        _pageSliderMgr.OnReset();
    }
}
