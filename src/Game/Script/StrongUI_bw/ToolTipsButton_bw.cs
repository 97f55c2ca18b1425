/*
 * Click handler that leads into the copy linked to an item id stored by InitData_bw. While offline
 * hang time remains, the click shows a system text and destroys the grandparent object. Otherwise
 * the CPItem row gives the copy id. A passed copy is entered through the main UI's
 * GuideGlobalMgr_bw. A copy not yet passed shows a single-button message box over the
 * strengthening panel.
 */
using UnityEngine;

public class ToolTipsButton_bw : MonoBehaviour
{
	public CreateWeapon_bw			_CreateWeapon;
	public Transform 				_StrongUITrans ;
	public GuideGlobalMgr_bw 		_GuideViewMgr;
    private int _ItemId;
    public void InitData_bw(int id)
    {
		_ItemId = id;
    }

    void OnClick()
    {
		if ( Singleton<Game>.Instance._OnlineHangLastTime > 0f )
		{
			Game.ShowSystemText ( GCGameText_bw.GC_Text_3303 ) ;
			Destroy ( this.gameObject.transform.parent.parent.gameObject ) ;
			
			return ;
		}

        // Ids of zero or below do nothing.
        if (_ItemId > 0)
        {
			ExlRow_bw rowCPItem = ExlDataMgr.CPItem.GetRowByIndex ( _ItemId ) ;
			if ( null != rowCPItem )
			{
				int copyId = (int)rowCPItem.GetRowField ( ExlField_CPItem.CopyID ) ;
				if ( Game.BattleSysMgr.IfCopyPassed_bw ( copyId ) )
				{
					Game.BattleSysMgr.GuideCopy = copyId ;
					Game.BattleSysMgr.GuideType = CopyGuideType.Mat ;
					GameObject MainUi = GameObject.Find ( "MainUIPanel" ) ;
					MainUi.GetComponent<GuideGlobalMgr_bw>().EnterBattle_bw ( copyId ) ;
				}
				else
				{
					_StrongUITrans = GameObject.Find ( "StrongUIPanel_bw(Clone)" ).transform ;
					MessageBox mb = new MessageBox () ;
	                mb.ShowSingleBtn ( ExlDataMgr.GetText ( -10002 ), _StrongUITrans.gameObject ) ;
					return ;
				}
			}
				
			// This is reached after entering a passed copy, or when the id has no CPItem row. The
			// strengthening panel is found by its clone name and hidden, but only when no
			// transform has been cached yet.
			if ( null == _StrongUITrans )
			{
				_StrongUITrans = GameObject.Find ( "StrongUIPanel_bw(Clone)" ).transform ;
				_StrongUITrans.gameObject.SetActiveRecursively ( false ) ;
			}

        }

    }


}
