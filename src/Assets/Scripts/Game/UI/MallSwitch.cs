/*
 * Switches the mall between its hot, fashion, gem and equip commodity tabs when this component
 * gets an OnClick message. The tab is picked by the string field name. The matching Commodity
 * group is activated and the other three are deactivated. When the refresh branch runs, it walks
 * the MallUI's malltexshuzu slots. For each slot whose mall_Type matches the tab, it asks
 * MallUI.QieHuanR to rebuild that slot from the current mall list. This relies on MallUI having
 * filled the slots in hot, fashion, gem, equip order.
 */
using UnityEngine;
using socket_struct;

public class Mall_switching : MonoBehaviour
{
	public GameObject Commodity_fashion;
	public GameObject Commodity_gem;
	public GameObject Commodity_hot;
	public GameObject Commodity_equip;
	/// <summary>
	/// Compared against "hot", "fashion", "gem" and "equip" in OnClick; any other value makes a
	/// click change nothing.
	/// </summary>
	public string name;
	public GameObject Commodity;
	public GameObject Mallui;
	int hot = 1;
	int fashion = 1;
	int gem = 1;
	int equip = 1;
	void Start()
	{
	}
	/// <summary>
	/// Reached by message, for example from MallUI.Update, which sends OnClick to the GameObject it
	/// finds by name. The four name checks are separate ifs, but a given name matches at most one
	/// of them.
	/// </summary>
	void OnClick()
	{
		if (name == "hot")
		{
			if (hot == 0)
			{
				hot++;
			}
			else
			{
				// i tracks the slot position: it advances for every slot of type 1 to 4, not only
				// for matching ones. Because MallUI stores the types in that order, i equals the
				// index into malltexshuzu that QieHuanMall later writes to.
				int i = 0;
				MallUI mall = Mallui.GetComponent<MallUI>();
				Commodity_hot.SetActiveRecursively(true);
				foreach (MallTex malltex in mall.malltexshuzu)
				{
					
					// malltexshuzu is sized to the whole mall list, so slots for entries of any
					// other type stay null at the end. The first null ends the walk and hides the
					// other groups before returning, the same result as the code after the loop.
					if (malltex == null)
					{
						Commodity_fashion.SetActiveRecursively(false);
						Commodity_gem.SetActiveRecursively(false);
						Commodity_equip.SetActiveRecursively(false);
						return;
					}
					if (malltex.mall_Type == 1)
					{
						// Refreshes this hot slot from the mall list entry with the same id.
						mall.QieHuanR(malltex.mallid, i,1);	
						i++;
					}
					if (malltex.mall_Type == 2)
					{
						i++;
					}
					if (malltex.mall_Type == 3)
					{
						i++;
					}
					if (malltex.mall_Type == 4)
					{
						i++;
					}
				}
			}
			// Reached after a full walk with no null slot; only the hot group stays active.
			Commodity_fashion.SetActiveRecursively(false);
			Commodity_gem.SetActiveRecursively(false);
			Commodity_equip.SetActiveRecursively(false);
		}
		
		
			// Same pattern as the hot tab, but it refreshes slots of type 2 and leaves the fashion
			// group shown.
			if (name == "fashion")
			{
				if (fashion == 0)
				{
					
					MallUI mall = Mallui.GetComponent<MallUI>();
					Commodity_fashion.SetActiveRecursively(true);
					fashion++;
				}
				else
				{
				// Example: slots [hot, hot, fashion, gem] and a fashion click reach the fashion
				// slot with i = 2, so QieHuanR(mallid, 2, 2) refreshes malltexshuzu[2].
				int i = 0;
				MallUI mall = Mallui.GetComponent<MallUI>();
				Commodity_fashion.SetActiveRecursively(true);
				foreach (MallTex malltex in mall.malltexshuzu)
				{
					if (malltex == null)
					{
						Commodity_hot.SetActiveRecursively(false);
						Commodity_gem.SetActiveRecursively(false);
						Commodity_equip.SetActiveRecursively(false);
						return;
					}
					if (malltex.mall_Type == 1)
					{
						i++;
					}
					if (malltex.mall_Type == 2)
					{
						mall.QieHuanR(malltex.mallid, i, 2);
						i++;
					}
					if (malltex.mall_Type == 3)
					{
						i++;
					}
					if (malltex.mall_Type == 4)
					{
						i++;
					}
				}	
				}
				Commodity_hot.SetActiveRecursively(false);
				Commodity_gem.SetActiveRecursively(false);
				Commodity_equip.SetActiveRecursively(false);
			}		
		// Gem tab: refreshes type 3 slots and hides the hot, fashion and equip groups.
		if (name == "gem")
			{
				if (gem == 0)
				{
					MallUI mall = Mallui.GetComponent<MallUI>();
					Commodity_gem.SetActiveRecursively(true);
					gem++;
				}
				else
				{
							int i = 0;
							MallUI mall = Mallui.GetComponent<MallUI>();
							Commodity_gem.SetActiveRecursively(true);
							foreach (MallTex malltex in mall.malltexshuzu)
							{
								if (malltex == null)
								{
									Commodity_hot.SetActiveRecursively(false);
									Commodity_fashion.SetActiveRecursively(false);
									Commodity_equip.SetActiveRecursively(false);
									return;
								}
								if (malltex.mall_Type == 1)
								{
									i++;
								}
								if (malltex.mall_Type == 2)
								{
									i++;
								}
								if (malltex.mall_Type == 3)
								{
									mall.QieHuanR(malltex.mallid, i , 3);
									i++;
								}
								if (malltex.mall_Type == 4)
								{
									i++;
								}
							}	
				}
				Commodity_hot.SetActiveRecursively(false);
				Commodity_fashion.SetActiveRecursively(false);
				Commodity_equip.SetActiveRecursively(false);
					
			}		
		// Equip tab: refreshes type 4 slots and hides the other three groups.
		if (name == "equip")
			{
				if (equip == 0)
				{
					MallUI mall = Mallui.GetComponent<MallUI>();
					Commodity_equip.SetActiveRecursively(true);
					equip++;
				}
				else
				{
							int i = 0;
							MallUI mall = Mallui.GetComponent<MallUI>();
							Commodity_equip.SetActiveRecursively(true);
							foreach (MallTex malltex in mall.malltexshuzu)
							{
								if (malltex == null)
								{
									Commodity_hot.SetActiveRecursively(false);
									Commodity_fashion.SetActiveRecursively(false);
									Commodity_gem.SetActiveRecursively(false);
									return;
								}
								if (malltex.mall_Type == 1)
								{
									i++;
								}
								if (malltex.mall_Type == 2)
								{
									i++;
								}
								if (malltex.mall_Type == 3)
								{
									i++;
								}
								if (malltex.mall_Type == 4)
								{
									mall.QieHuanR(malltex.mallid, i, 4);
									i++;
								}
							}	
				}
				Commodity_hot.SetActiveRecursively(false);
				Commodity_fashion.SetActiveRecursively(false);
				Commodity_gem.SetActiveRecursively(false);	
			}
	}
}
