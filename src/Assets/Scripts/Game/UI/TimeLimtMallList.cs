/*
 * One row of the time-limited mall. On a buy request it parses the new price label and shows a
 * confirmation box whose text depends on the currency type. Confirming sends the purchase for
 * _ItemId. After a successful buy, OnBuyMallSuccess refreshes the MallUI currency labels and shows
 * a success tip.
 */
using UnityEngine;

public class TimeLimtMallList : MonoBehaviour
{
	public int _ItemId;
	public int _MallSpeed;
	public int _MallNum;
	public int _MallTypes;
	public UISprite _MallType;
	public UILabel _MallTimeLab;
	public UILabel _MallName;
	public UILabel _MallOldMoneyNum;
	public UILabel _MallNewMoneyNum;
	public UISprite _MallOldMoneySprSj;
	public UISprite _MallNewMoneySprSj;
	public UISprite _MallOldMoneySprSQ;
	public UISprite _MallNewMoneySprSQ;
	public UITexture _ItemTexture;
	public GameObject _TipBoxs;
	public GameObject _MessageParend;
    public UIImageButton Comm_Bt2;
    public UISprite _ShuXian;

    public MallUI _mallui;
	
	void Start()
	{

    }

    public void OnBuyMallSuccess()
    {
        _mallui.Personvip();

        SetTextTip();
    }
	
	void SetTextTip()
    {
		TextTip.Add("PrefabN/UI/TextTip", _TipBoxs, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0, 20f, 0));
    }

 	void MallGouMai()
	{
		// int.Parse throws if the label is not a plain integer.
		int MoneyNum = int.Parse(_MallNewMoneyNum.text);
		if(_MallSpeed == 1)
		{
			MessageBox Messages = new MessageBox();
			// Currency type 1 and 6 use different confirmation texts; any other value shows no
			// box.
			Messages.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9138),MoneyNum),_MessageParend,delegate() 
			{
                // The request is sent only when the player confirms.
                GameSendMsg.SendBuyActivityItems(_ItemId);
            },null);
		}
		if(_MallSpeed == 6)
		{
			MessageBox Messages = new MessageBox();
			Messages.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9015),MoneyNum),_MessageParend,delegate() 
			{
                GameSendMsg.SendBuyActivityItems(_ItemId);
            },null);
		}

        
	}
}
