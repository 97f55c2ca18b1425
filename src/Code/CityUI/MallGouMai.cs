/*
 * Buy button for one mall entry. Start copies the price text, mall id and currency type from the
 * linked MallTex, and maps the mall id to an item id through the Mall table. MallTex must
 * therefore be filled before this Start runs. OnClick checks the profession restriction for class
 * 22 items. It then shows a confirmation MessageBox worded for the currency, and it sends the buy
 * request with the mall id when confirmed.
 */
using UnityEngine;

public class MallGouMai : MonoBehaviour {
	public MallTex malltex;
    public GameObject MessageParend;
    private string mallMoney;
	private int itemid;
	private int mallid;
	private int MoneyType;
	private int zhiye;
	// Use this for initialization
	void Start () {
			mallMoney = malltex.mallMoney.text;
			mallid = malltex.mallid;
			MoneyType = malltex.moneyType;
			zhiye = Game.ClientRoleInfo.profession;
			ExlRow_bw itemTableRow = ExlDataMgr.Mall.GetRowByIndex(mallid);
			itemid = (int)itemTableRow.GetRowField(ExlField_Mall.Item_ID);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnClick()
	{
		// The price comes from label text captured in Start, so later label changes are not seen
		// here.
		int money = int.Parse(mallMoney);
		ExlRow_bw row = ExlDataMgr.Item.GetRowByIndex(itemid);
		if((int)row.GetRowField(ExlField_Item.Class)==22)
		{
			int roleClass =(int)row.GetRowField(ExlField_Item.UseRole_1);
			// UseRole_1 is compared with 2 to the power of the profession. For example, profession
			// 3 passes only when the value is exactly 8, so a value combining several bits fails
			// the check.
			if(Mathf.Pow(2, zhiye)!=roleClass)
			{
				Game.ShowSystemText(GCGameText_bw.GC_Text_9125);
				return;
			}
		}
		// Currency types 0, 1, 5 and 6 each get their own prompt. Any other type shows nothing and
		// sends nothing.
		if(MoneyType == 0)
		{
            MessageBox messageBox = new MessageBox();
            messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9136),money ), MessageParend, delegate() 
            {
                // Only type 0 checks gold locally. The check runs inside the confirm callback, so
                // it uses the gold held at confirmation time.
                if (Game.ClientRoleInfo.gold < money)
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_1102);
                    return;
                }
                GameSendMsg.SendBuyGoods(mallid);

            }, null);
		}
		if(MoneyType == 1)
		{
            MessageBox messageBox = new MessageBox();
            //调用公共MessageBox
            messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9138), money), MessageParend, delegate()
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
		}
		if(MoneyType == 5)
		{
            MessageBox messageBox = new MessageBox();
            //调用公共MessageBox
            messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9137), money), MessageParend, delegate()
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
		}
		if(MoneyType == 6)
		{
            MessageBox messageBox = new MessageBox();
            //调用公共MessageBox
            messageBox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9015), money), MessageParend, delegate()
            {
                GameSendMsg.SendBuyGoods(mallid);
            }, null);
		}
	}
	
}
