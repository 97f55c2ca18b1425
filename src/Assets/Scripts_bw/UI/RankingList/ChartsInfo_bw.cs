/*
 * One row of the ranking list. InitData fills the rank icon and number, name, career and value
 * labels, tints them all by rank, and remembers the role id and name. Clicking a row with a real
 * id shows its highlight and asks ChartsUIMgr_bw to open the small menu for that role. Rows set up
 * with negative values act as empty placeholders.
 */
using UnityEngine;
using socket_struct;

public class ChartsInfo_bw : MonoBehaviour
{
    public UISprite _RankIcon = null;
    public UILabel _RankLbl = null;
    public UILabel _NameLbl = null;
    public UILabel _LevelLbl = null;
    public UILabel _CareerLbl = null;
    public UISprite _Selected = null;
    public ChartsUIMgr_bw _main = null;
    public long _roleID = -1;
    private string _roleName = string.Empty;

    public void InitData(int rank, string name, int career, int dataInfo, long roleId)
    {
        // Colours come back in 0-255 and are divided by 255 below, so rank 1 gives (1, about 0.40,
        // about 0.05); ranks from 6 on, and negative ranks, stay white.
        Color color = GetColor(rank);
        if (rank < 0)
        {
            _RankIcon.gameObject.SetActive(false);
            _RankLbl.text = string.Empty;
        }
        else
        {
            _RankIcon.spriteName = GetIcon(rank);
            _RankLbl.text = rank.ToString();
            _RankLbl.color = new Color(color.r / 255, color.g / 255, color.b / 255);
        }
        if (dataInfo < 0)
        {
            _LevelLbl.text = string.Empty;
        }
        else
        {
            _LevelLbl.text = dataInfo.ToString();
            _LevelLbl.color = new Color(color.r / 255, color.g / 255, color.b / 255);
        }
        if (career < 0)
        {
            _CareerLbl.text = string.Empty;
        }
        else
        {
            _CareerLbl.text = GetCareerName(career);
            _CareerLbl.color = new Color(color.r / 255, color.g / 255, color.b / 255);
        }
        _NameLbl.text = name;
        _NameLbl.color = new Color(color.r / 255, color.g / 255, color.b / 255);
        _roleID = roleId;
        _roleName = name;
        // Rows always start unhighlighted; OnClick turns the highlight on.
        _Selected.enabled = false;
    }

    private string GetIcon(int rank)
    {
        string result = string.Empty;
        // Ranks 1 to 3 get their own crown sprites, 4 to 10 share huangguan_5, and 11 and above
        // use huangguan_4; rank 0 falls into the 4-to-10 branch.
        if (rank == 1)
        {
            result = "huangguan_2";
        }
        else if (rank == 2)
        {
            result = "huangguan_1";
        }
        else if (rank == 3)
        {
            result = "huangguan_3";
        }
        else if (rank < 11)
        {
            result = "huangguan_5";
        }
        else
        {
            result = "huangguan_4";
        }

        return result;
    }

    private void ShowOtherRoleEquip(long id)
    {
        // Negative ids and the local player's own id send no request.
        if (id < 0)
        {
            return;
        }
        if (id != Game.ClientRoleInfo.role_id)
        {
            GameSendMsg.FriendEquipInfo_bw(id);
        }
    }

    private void OnClick()
    {
        // Placeholder rows carry id -1, so clicks on them do nothing.
        if (_roleID < 0)
        {
            return;
        }
        _Selected.enabled = true;
        _main.ShowSmallMenu(gameObject, _roleName, _roleID);
    }

    private Color GetColor(int rank)
    {
        Color result;
        if (rank == 1)
        {
            result = new Color(255.0f, 103.0f, 12.0f);
        }
        else if (rank == 2)
        {
            result = new Color(255.0f, 206.0f, 12.0f);
        }
        else if (rank == 3)
        {
            result = new Color(200.0f, 69.0f, 255.0f);
        }
        else if (rank == 4)
        {
            result = new Color(42.0f, 204.0f, 238.0f);
        }
        else if (rank == 5)
        {
            result = new Color(102.0f, 227.0f, 40.0f);
        }
        else
        {
            result = new Color(255.0f, 255.0f, 255.0f);
        }

        return result;
    }

    private string GetCareerName(int career)
    {
        if (career == 0)
        {
            return ExlDataMgr.GetText(GCGameText_bw.GC_Text_1006);
        }
        if (career == 1)
        {
            return ExlDataMgr.GetText(GCGameText_bw.GC_Text_1007);
        }
        // Careers 0 and 1 have their own text entries; every other value gets entry 1008.
        return ExlDataMgr.GetText(GCGameText_bw.GC_Text_1008);
    }
}
