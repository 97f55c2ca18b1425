/*
 * Runs the ranking window. Choosing a tab checks ChartsInfoMgr for cached data and either requests
 * the list from the server or fills the sub-tab buttons. Choosing a sub-tab fills the column
 * headers, the player's own rank line and a grid of twenty rows, and clicking a row opens a small
 * menu for that role. OnChooseTabBtn handles both the tab button and GetChartsInfoList, so after a
 * request the same method runs again with the received data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using socket_struct;

public class ChartsUIMgr_bw : MonoBehaviour
{
    public UIRadioButton _TabBtn1 = null;
    public UIRadioButton _TabBtn2 = null;
    public UIRadioButton _TabBtn3 = null;
    public UIRadioButton[] _InfoBtnList = null;
    public UIButtonText[] _BtnTextList = null;
    public UILabel[] _LabelTextList = null;
    public UILabel _RoleRankInfo = null;
    public GameObject _GridObj = null;
    public GameObject _InfoPrefab = null;
    public GameObject _objOtherRoleEquip = null;
    public GameObject _objSelectMenu = null;
    public GameObject _objMsgContainer;

    private ENumChartsType _CurSelectType;
    private List<ChartsInfo_bw> _InfoItemList = new List<ChartsInfo_bw>();
    private int _curRoleIndex = 0;
    private int _curRoleID = 0;
    private string _curRoleName = string.Empty;
    // Use this for initialization
    void Start()
    {
        if (_objOtherRoleEquip != null)
        {
            _objOtherRoleEquip.SetActive(false);
        }
        if (_objSelectMenu != null)
        {
            _objSelectMenu.SetActive(false);
        }
        // Tab 1 carries type 1 and sends it to OnChooseTabBtn on this object; tabs 2 and 3 are
        // hidden.
        _TabBtn1.user_data = 1;
        _TabBtn1.user_data_recvs = new GameObject[1];
        _TabBtn1.user_data_recvs[0] = gameObject;
        _TabBtn1.user_data_send_name = "OnChooseTabBtn";
        _TabBtn2.gameObject.SetActive(false);
        _TabBtn3.gameObject.SetActive(false);

    }

    /// <summary>
    /// Subscriptions exist only while enabled, so a disabled window receives neither list nor
    /// equipment events.
    /// </summary>
    void OnEnable()
    {
        Game.ChartsInfoMgr.GetChartsInfoList += OnChooseTabBtn;
        Singleton<Game>.Instance.OtherRoleEquipEvt += OtherRoleEquipUI;
    }

    void OnDisable()
    {
        Game.ChartsInfoMgr.GetChartsInfoList -= OnChooseTabBtn;
        Singleton<Game>.Instance.OtherRoleEquipEvt -= OtherRoleEquipUI;
    }

    /// <summary>
    /// Raised by OtherRoleEquipEvt; shows the equipment panel with its children and tells it to
    /// refresh the avatar.
    /// </summary>
    public void OtherRoleEquipUI()
    {
        _objOtherRoleEquip.SetActiveRecursively(true);
        _objOtherRoleEquip.GetComponent<FriendEquipMgr_bw>().OnRefreshAvatarInfo_bw();
    }

    /// <summary>
    /// 显示小菜单
    /// </summary>
    public void ShowSmallMenu(GameObject obj, string name, long id)
    {
        // Clears the highlight of other rows first, so only the clicked row stays highlighted.
        OnSelectInfo(id);
        if (_objSelectMenu != null && id != Game.ClientRoleInfo.role_id)
        {
            // Turning the menu off before turning it on again makes its components pass through
            // disable and enable even when it was already open.
            if (_objSelectMenu.activeSelf)
            {
                _objSelectMenu.SetActive(false);
            }
            _objSelectMenu.SetActiveRecursively(true);
            ChartsSmallMenu scrpt = _objSelectMenu.GetComponentInChildren<ChartsSmallMenu>();
            if (scrpt != null)
            {
                scrpt._objMainUI = gameObject;
                scrpt.SetPlayer(name, id);
            }
            Vector3 pos = obj.transform.localPosition;
            pos.z = -20;
            // Subtracting -75 - containerY adds 75 plus the container's y, so a row at y -100 with
            // the container at 20 puts the menu at -5.
            pos.y -= -75 - _objMsgContainer.transform.localPosition.y;
            _objSelectMenu.transform.localPosition = pos;
        }
    }

    public void OnChooseTabBtn(int type)
    {
        bool bInit = false;
        if (Game.ChartsInfoMgr.TabBtnNameList.ContainsKey(type))
        {
            // The cache is used only when its date string equals the server's current day in
            // year-month-day form with a two-digit month and day (month 3 is written 03);
            // otherwise a new list is requested and the method returns.
            DateTime dateTime = Singleton<Game>.Instance.CInfo.ServerTime.GetServerChinaTime();
            string dateInfo = dateTime.Date.Year.ToString() + "-" + dateTime.Date.Month.ToString().PadLeft(2, '0') + "-" + dateTime.Date.Day.ToString().PadLeft(2, '0');
            if (Game.ChartsInfoMgr.DateInfo != dateInfo)
            {
                //获取列表信息
                GameSendMsg.RequestChartsList(type);
                return;
            }
            // Buttons up to the number of names are labelled, bound to OnChooseInfoBtn and shown;
            // the rest are emptied and hidden.
            int count = Game.ChartsInfoMgr.TabBtnNameList[type].Count;
            for (int i = 0; i < _InfoBtnList.Length; ++i)
            {
                UIRadioButton tabBtn = _InfoBtnList[i];
                UIButtonText btnText = _BtnTextList[i];
                if (i < count)
                {
                    string info = Game.ChartsInfoMgr.TabBtnNameList[type][i];
                    btnText.SetText(info);
                    tabBtn.user_data = info;
                    tabBtn.user_data_recvs = new GameObject[1];
                    tabBtn.user_data_recvs[0] = gameObject;
                    tabBtn.user_data_send_name = "OnChooseInfoBtn";
                    // bInit makes the first shown button the only one this pass sets checked.
                    if (!bInit)
                    {
                        tabBtn.check = true;
                        bInit = true;
                    }
                    tabBtn.gameObject.SetActive(true);
                }
                else
                {
                    btnText.SetText(string.Empty);
                    tabBtn.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // An unknown type has no names yet, so the list is requested and the buttons stay as
            // they are.
            GameSendMsg.RequestChartsList(type);
        }
    }

    public void OnChooseInfoBtn(string tabName)
    {
        // Headers past the end of the list are emptied, and a missing tab name leaves the headers
        // unchanged.
        if (Game.ChartsInfoMgr.ColumnNameList.ContainsKey(tabName))
        {
            List<string> list = Game.ChartsInfoMgr.ColumnNameList[tabName];
            for (int i = 0; i < _LabelTextList.Length; ++i )
            {
                UILabel label = _LabelTextList[i];
                label.text = string.Empty;
                if (i < list.Count)
                {
                    label.text = list[i];
                }
            }
        }
        if (Game.ChartsInfoMgr.RankInfoList.ContainsKey(tabName))
        {
            // Old rows are removed and the grid is put back at its start position before
            // rebuilding.
            NGUITools.RemoveChildImmediate(_GridObj.transform);
            _GridObj.transform.localPosition = new Vector3(105, 135, -2);
            _RoleRankInfo.text = string.Empty;
            _InfoItemList.Clear();
            List<StructRankingInfo> list = Game.ChartsInfoMgr.RankInfoList[tabName];
            // Entry 0 is the player's own ranking and fills _RoleRankInfo. Entries 1 to 20 become
            // rows, and any gap is padded with placeholders, so the grid always holds 20 rows.
            // Example: 8 entries give the own rank line, 7 filled rows and 13 placeholders.
            for (int i = 0; i < 21; ++i)
            {
                if (i < list.Count)
                {
                    StructRankingInfo info = list[i];
                    if (i == 0)
                    {
                        // A ranking of 0 or less shows text entry 4038 instead of a number.
                        if (info.ranking > 0)
                        {
                            _RoleRankInfo.text = string.Format("[b48215]{0}[-] {1:d}", ExlDataMgr.GetText(GCGameText_bw.GC_Text_3501), info.ranking);
                        }
                        else
                        {
                            _RoleRankInfo.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4038);
                        }
                    }
                    else
                    {
                        GameObject obj = NGUITools.AddChild(_GridObj, _InfoPrefab);
                        obj.GetComponent<UIDragObject>().target = _GridObj.transform;
                        ChartsInfo_bw script = obj.GetComponent<ChartsInfo_bw>();
                        script.InitData(info.ranking, info.roleName, info.profession, info.rankData, info.roleId);
                        script._main = gameObject.GetComponent<ChartsUIMgr_bw>();
                        // Only filled rows are tracked in _InfoItemList; placeholders are not.
                        _InfoItemList.Add(script);
                    }
                }
                else
                {
                    GameObject obj = NGUITools.AddChild(_GridObj, _InfoPrefab);
                    obj.GetComponent<UIDragObject>().target = _GridObj.transform;
                    ChartsInfo_bw script = obj.GetComponent<ChartsInfo_bw>();
                    script.InitData(-1, string.Empty, -1, -1, -1);
                    script._main = gameObject.GetComponent<ChartsUIMgr_bw>();
                }
            }
            _GridObj.GetComponent<UIGrid>().Reposition();
        }
    }

    private void OnSelectInfo(long roleId)
    {
        // Rows whose id matches roleId keep their highlight, and every other tracked row loses it.
        foreach (ChartsInfo_bw script in _InfoItemList)
        {
            if (script._roleID < 0)
            {
                continue;
            }
            if (script._roleID == roleId)
            {
                continue;
            }
            script._Selected.enabled = false;
        }
    }
}
