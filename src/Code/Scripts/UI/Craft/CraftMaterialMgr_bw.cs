/*
 * One material row in the crafting panel: it shows an item's icon, coloured name and have/need
 * count, plus a seek button that leads to the copy listed for the item in the CPItem table.
 * OnSetItemInfoData_bw sets the row up once. ResetItemInfoData_bw redraws it in place.
 */
using UnityEngine;

public class CraftMaterialMgr_bw : MonoBehaviour
{


    public UILabel _DescLabel1;


    public UILabel _DescLabel2;



    public UIDragObject _DragObj;
    public ItemInfoData_bw _ItemInfo;
    public GameObject _SeekBtn;
    private ClientItemSeed _Item;

    /// <summary>
    /// Blocked while _OnlineHangLastTime is positive. If the item has a CPItem row and its copy is
    /// passed, this starts a guided battle through the GuideGlobalMgr_bw on MainUIPanel. If the
    /// copy is not passed, it shows a message and returns with the panel left open. In every other
    /// case, an object named EquipMake_bw(Clone) is destroyed if found.
    /// </summary>
    public void OnGuide_bw()
    {
        if (Singleton<Game>.Instance._OnlineHangLastTime > 0)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_3303);
            return;
        }

        ClientItemSeed item = _Item;
        int itemId = item.GetItemID_bw();
        if (itemId > 0)
        {
            ExlRow_bw row = ExlDataMgr.CPItem.GetRowByIndex(itemId);
            if (row != null)
            {
                int copyId = (int)row.GetRowField(ExlField_CPItem.CopyID);
                if (Game.BattleSysMgr.IfCopyPassed_bw(copyId))
                {
                    Game.BattleSysMgr.GuideCopy = copyId;
                    Game.BattleSysMgr.GuideType = CopyGuideType.Mat;
                    GameObject mainUIObj = GameObject.Find("MainUIPanel");

                    GuideGlobalMgr_bw guideMgr = mainUIObj.GetComponent<GuideGlobalMgr_bw>();
                    guideMgr.EnterBattle_bw(copyId);
                }
                else
                {
                    MessageBox box = new MessageBox();
                    box.ShowSingleBtn(ExlDataMgr.GetText(-10002), this.gameObject);
                    return;
                }

            }
        }

        GameObject makeMgr = GameObject.Find("EquipMake_bw(Clone)");
        if (makeMgr != null)
        {
            Destroy(makeMgr);
        }

    }
    public void ResetItemInfoData_bw(ClientItemSeed item,  int currentCount, int maxCount)
    {
        _ItemInfo.SetItemProtoInfo_bw(item);
        _DescLabel1.text = item.GetItemNameDoColored_bw();
        // When enough is held, the whole text uses the first colour tag. When short, only the
        // current count gets the second tag, because [-] ends an NGUI colour.
        if (currentCount >= maxCount)
        {
            _DescLabel2.text = string.Format("[00ff00]{0:d}/{1:d}", currentCount, maxCount);
        }
        else
        {
            _DescLabel2.text = string.Format("[ff0000]{0:d}[-]/{1:d}", currentCount, maxCount);
        }


        _Item = item;
        if (_SeekBtn != null)
        {
            // Quest items get no seek button.
            if (item.GetItemFunc_bw() == (int)EItemFuncType.enum_IFT_QUEST)
                _SeekBtn.SetActiveRecursively(false);
            else
                _SeekBtn.SetActiveRecursively(true);
        }

        // Names the seek button after this row's GameObject.
        _SeekBtn.name = "Seek_" + gameObject.name;


    }

    public void OnSetItemInfoData_bw(Transform parent, ClientItemSeed item, int currentCount, int maxCount)
    {
        // Dragging the row moves the parent grid.
        _DragObj.target = parent;
        ResetItemInfoData_bw(item, currentCount, maxCount);
    }

    private void Start()
    {
        UILabel seekLable = _SeekBtn.GetComponentInChildren<UILabel>();
        if (seekLable != null)
        {
            // Set once, when the row first starts.
            seekLable.text = ExlDataMgr.GetText(9405);
        }
    }
}
