/*
 * Holds the widgets of one mall entry and switches them to match its data. time shows the
 * remaining days and hours, Cost_count shows the remaining count, Costype picks the currency icon,
 * and TexXS picks the tag layout. Costype stores moneyType, which TexXS and MallGouMai read.
 * Costype must therefore run before TexXS for the discount layout of currency 6. Start points the
 * entry's button message at mallUI.
 */
using UnityEngine;

public class MallTex : MonoBehaviour {
	public GameObject Remai;
	public GameObject XinPin;
	public GameObject Zhekou;
	public UILabel    mallName;
	public UILabel    mallMoney;
	public UILabel    mallZhekou;
	public UIImageButton shichuan;
	public UIImageButton  comm_Bt2;
	public UISprite   mallZkshuij;
	public UISprite   mallXian;
	public UISprite   zuanshi;
	public UISprite   jinbia;
	public UISprite   jinbiazhekou;
	public UISprite   dianquan;
	public UISprite   dianquanzhekou;
	public UISprite   CoinQuan;
	public UISprite   CoinQuanzhekou;
	public UILabel    mallM_id;
	public UILabel    shengyu_label;
	public UILabel    shengyu_number;
	public UILabel    shengyu_time;
	public UITexture  Textures;
	public GameObject mallUI;
	public GameObject Tip;
	public int mallid;
	public int moneyType;
	public int mall_Type;
	
	// Use this for initialization
	void Start () {
		// Only the first UIButtonMessage found on this object or its children is retargeted.
		UIButtonMessage mes = this.gameObject.GetComponentInChildren<UIButtonMessage>();
		mes.target = mallUI;
	}
	
	private void computingtime(long star_time,long end_time)
	{
		// Times are in milliseconds, and the result is truncated. For example, a gap of 90,000,000
		// gives day 1 (86,400,000) with a remainder of 3,600,000, which gives hour 1. Minutes are
		// dropped.
		long starvalue = (long)(end_time - star_time);
		
		long day = starvalue / (1000 * 60 * 60 * 24);
		long value1 = starvalue % (1000 * 60 * 60 * 24);
		long hour = value1 / (1000 * 60 * 60);
		shengyu_time.text =string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9133),day,hour);
	}
	
	public void time(long star_time,long end_time)
	{
		// A start time of -1 hides the time label instead of computing it.
		if(star_time==-1)
		{
			shengyu_time.gameObject.SetActiveRecursively(false);
		}
		else
		{
			shengyu_time.gameObject.SetActiveRecursively(true);
			computingtime(star_time,end_time);
		}
	}
	
	public void Cost_count(int count)
	{
		// A zero or negative count hides both the label and the number.
		if(count<=0)
		{
			shengyu_label.gameObject.SetActiveRecursively(false);
			shengyu_number.gameObject.SetActiveRecursively(false);
		}
		else
		{
			shengyu_label.gameObject.SetActiveRecursively(true);
			shengyu_number.gameObject.SetActiveRecursively(true);
			shengyu_number.text = ""+count;
		}
	}
	
	public void Costype(int costType)
	{
		moneyType = costType;
		// All currency icons except zuanshi are hidden first, so only the chosen one shows.
		// zuanshi keeps its state for types other than 0, 5 and 6.
		jinbia.gameObject.SetActiveRecursively(false);
        jinbiazhekou.gameObject.SetActiveRecursively(false);
        dianquan.gameObject.SetActiveRecursively(false);
        dianquanzhekou.gameObject.SetActiveRecursively(false);
        CoinQuan.gameObject.SetActiveRecursively(false);
        CoinQuanzhekou.gameObject.SetActiveRecursively(false);
		if(costType==0)
		{
            jinbia.gameObject.SetActiveRecursively(true);
            zuanshi.gameObject.SetActiveRecursively(false);
            jinbia.transform.localPosition = new Vector3(-192f,158f,0f);
		}
		if(costType==5)
		{
			zuanshi.gameObject.SetActiveRecursively(false);
            dianquan.gameObject.SetActiveRecursively(true);
			dianquan.transform.localPosition = new Vector3(-167f,158f,0f);
		}
        if (costType == 6)
        {
            zuanshi.gameObject.SetActiveRecursively(false);
            if(!CoinQuan.gameObject.active)
            {
                CoinQuan.gameObject.SetActiveRecursively(true);
            }
            // For type 6 the price label is moved, not the icon.
            mallMoney.transform.localPosition = new Vector3(-160f, 163f, 0f);
        }
        
	}
	
	public void TexXS(int mallTex)
	{
		// Case 1 shows only XinPin and case 2 shows only Remai, each hiding the discount widgets.
		// Case 3 shows Zhekou with the discount widgets. Negative values hide all of them, and 0
		// or values above 3 change nothing.
		if(mallTex==1)
		{
            mallZkshuij.gameObject.SetActiveRecursively(false);
            mallXian.gameObject.SetActiveRecursively(false);
            mallZhekou.gameObject.SetActiveRecursively(false);
			Remai.SetActiveRecursively(false);
            Zhekou.SetActiveRecursively(false);
			XinPin.SetActiveRecursively(true);
		}
		if(mallTex == 2)
		{
            mallZkshuij.gameObject.SetActiveRecursively(false);
            mallXian.gameObject.SetActiveRecursively(false);
            mallZhekou.gameObject.SetActiveRecursively(false);
            XinPin.SetActiveRecursively(false);
            Zhekou.SetActiveRecursively(false);
			Remai.SetActiveRecursively(true);
		}
		if(mallTex == 3)
		{
			Remai.SetActiveRecursively(false);
            XinPin.SetActiveRecursively(false);
            Zhekou.SetActiveRecursively(true);
			mallZkshuij.gameObject.SetActiveRecursively(true);
			mallXian.gameObject.SetActiveRecursively(true);
			mallZhekou.gameObject.SetActiveRecursively(true);
			// This reads the moneyType stored by the latest Costype call.
			if(moneyType == 6)
			{
                if (!CoinQuan.gameObject.active)
                {
                    CoinQuan.gameObject.SetActiveRecursively(true);
                }
				mallMoney.transform.localPosition = new Vector3(-160f,163f,0f);
				mallZkshuij.transform.localPosition = new Vector3(-134f,161f,0f);
				CoinQuanzhekou.gameObject.SetActiveRecursively(true);
				mallZhekou.transform.localPosition = new Vector3(-160f,163f,0f);
			}
		}
		if(mallTex < 0)
		{
			mallZkshuij.gameObject.SetActiveRecursively(false);
			mallXian.gameObject.SetActiveRecursively(false);
			mallZhekou.gameObject.SetActiveRecursively(false);
			Remai.SetActiveRecursively(false);
            XinPin.SetActiveRecursively(false);
            Zhekou.SetActiveRecursively(false);
		}
	}
}
