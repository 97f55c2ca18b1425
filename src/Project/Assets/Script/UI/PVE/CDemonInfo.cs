/*
 * Fills a panel of labels from strings the caller passes.
 */
using UnityEngine;

public class CDemonInfo : MonoBehaviour {

	public UILabel m_posTxt;
	public UILabel m_monsterName;
	public UILabel m_number;

	public UILabel m_itemName;
	public UILabel m_exp;
	public UILabel m_honor;
	public UICheckbox m_check0;
	public UICheckbox m_check1;
	public UILabel m_saleItemName0;
	public UILabel m_saleItemName1;
	public UILabel m_title;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetData(string pos , string monster , string item , string exp , string title)
	{
		m_posTxt.text = pos;
		m_monsterName.text = monster;

		m_itemName.text = item;
		m_exp.text = exp;
		// Unlike the other labels, this count is read when SetData runs, from the free slots of
		// the demon bag container.
		m_number.text = Game.StockTake.GetContainerFreeSlotNum_bw(ClientBagIndex_bw.DemonBag).ToString();
		m_title.text = title;
	}

	
}
