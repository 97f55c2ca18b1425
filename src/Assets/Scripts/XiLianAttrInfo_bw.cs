/*
 * Draws one attribute row of the wash panel and sends lock changes for it. RefreshInfo_bw picks
 * the look by is_locked: 0 shows the activate button and grey text 8013; 1 and 2 show the lock
 * checkbox unchecked or checked, with effect text colored by RuneMgr and text 8007 appended at the
 * maximum value. _Status mirrors is_locked. OnCheckLockState_bw maps the checkbox to 2 or 1 and
 * sends GlyphsLock_bw only while CanLock is true.
 */
using UnityEngine;
using socket_struct;

public class XiLianAttrInfo_bw: MonoBehaviour
{
	public UICheckbox _BtnLock;
	public int _SlotIndex;
	public GameObject _BtnActive;
	public UILabel _DescLabel;
	public int _Status;
	public GameObject _BtnUnlock;
	public UISprite _LockSprite;
	private StructGlyphsInfo _attr;
	private bool _canLock = true;
	
	public bool CanLock
	{
		get
		{
			return _canLock;
		}
		// The setter also switches the checkbox component on or off to match.
		set
		{
			_canLock = value;
			if (_canLock)
			{
				_BtnLock.enabled = true;
			}
			else
			{
				_BtnLock.enabled = false;
			}
		}
	}
	
	public void RefreshInfo_bw(StructGlyphsInfo attr)
	{
		_attr = attr;
		
		CanLock = true;
		
		// Both buttons are hidden first; is_locked values other than 0, 1 and 2 leave them hidden
		// and the label unchanged, though _Status still copies the value.
		_BtnActive.gameObject.SetActiveRecursively(false);
		_BtnLock.gameObject.SetActiveRecursively(false);
	
		if (attr.is_locked == 0)
		{
			_BtnActive.gameObject.SetActiveRecursively(true);
			_BtnLock.gameObject.SetActiveRecursively(false);
			string szInfo = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8013);
			_DescLabel.text = szInfo;
			_DescLabel.color = ClientItemInfo._DisableTint;
		}
		else if (attr.is_locked == 1)
		{
			_BtnLock.gameObject.SetActiveRecursively(true);
			_BtnLock.isChecked = false;
			_DescLabel.text = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(attr.effect), attr.value);
			_DescLabel.color = Game.RuneMgr.GetColor(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value);
			if (Game.RuneMgr.IsGlyMaxAttr(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value))
			{
				 string szMax = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8007);
				_DescLabel.text += szMax;
			}
		}
		else if (attr.is_locked == 2)
		{
			_BtnLock.gameObject.SetActiveRecursively(true);
			_BtnLock.isChecked = true;
			_DescLabel.text = string.Format("{0} +{1:d}", ExlDataMgr.GetPublicEffectString(attr.effect), attr.value);
			_DescLabel.color = Game.RuneMgr.GetColor(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value);
			
			if (Game.RuneMgr.IsGlyMaxAttr(Game.RuneMgr.CurXiLianItemID, attr.effect, attr.value))
			{
				 string szMax = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8007);
				_DescLabel.text += szMax;
			}
		}
		
		_Status = attr.is_locked;
	}
	
	void OnCheckLockState_bw()
	{	
		// Checked maps to 2 and unchecked to 1, the same codes RefreshInfo_bw reads from
		// is_locked.
		if(_BtnLock.isChecked)
		{
			_Status = 2;
		}
		else
		{
			_Status = 1;
		}
		if(CanLock)
		{
			GameSendMsg.GlyphsLock_bw(Game.RuneMgr.CurXiLianItemID, Game.RuneMgr.CurXiLianSlot, _SlotIndex, _Status, (int)Game.RuneMgr.XiLianType);
		}
	}
	
	public void ActiveBtnHide_bw()
	{
		_BtnActive.gameObject.SetActiveRecursively(false);
	}
	
	private void InitData_bw()
	{
		_BtnActive.gameObject.SetActiveRecursively(true);
		_DescLabel.text = string.Empty;
	}
	
	/// <summary>
	/// Each time the row is enabled, the activate button shows and the label is blank until
	/// RefreshInfo_bw runs.
	/// </summary>
	void OnEnable()
	{
		InitData_bw();
	}
}
