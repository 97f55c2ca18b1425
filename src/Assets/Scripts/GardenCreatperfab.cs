/*
 * Turns a click on a seed choice into a configured planting panel: OnClick picks a branch by the
 * name field, adds the panel under PrefabZhongzhiParent, stores its GardenZhongzhi in GardenZ for
 * spritName to read, and destroys the choice panel.
 */
using UnityEngine;



public class GardenCreatperfab : MonoBehaviour {
	public GameObject garden_zhongzhi;
	public GameObject garden_leixing;
	public GameObject PrefabZhongzhiParent;
	public string name;
	public GameObject gardenui;
	public GameObject TuDi;
	
	/// <summary>
	/// Set by OnClick before spritName reads it; it stays null until a branch has run.
	/// </summary>
	private GardenZhongzhi  GardenZ;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void  OnClick()
	{
		if(name == "TaiyangHua"){
			GardenUI gardenUI= gardenui.GetComponent<GardenUI>();
			// This branch plants only while the GardenUI seed count is positive; otherwise it
			// shows a system text and keeps the choice panel.
			if( gardenUI.FlowerSeed >0){ 
			
			GameObject gameobj =NGUITools.AddChild(PrefabZhongzhiParent,garden_zhongzhi);
			GardenZ =  gameobj.GetComponent<GardenZhongzhi>();
			GardenZ.DqTudi = TuDi;
			GardenZ.ZhongZiId = 1;
			GardenZ.gardenName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9182);
			GardenZ.Flower = Game.GardenMgr.Flower;
			spritName("jinbi");
			// Routes the planting button's messages to gardenui before the choice panel is
			// destroyed.
			UIButtonMessage UIbut  = GardenZ.zhongzhi.GetComponent<UIButtonMessage>();
			UIbut.target = gardenui;
			GameObject.DestroyImmediate(garden_leixing);
			}else{
				Game.ShowSystemText(GCGameText_bw.GC_Text_9177);
			}
		}
		// Unlike TaiyangHua, this branch has no seed-count check.
		if(name == "XingyunCao"){
			GameObject gameobj =NGUITools.AddChild(PrefabZhongzhiParent,garden_zhongzhi);
			GardenZ =  gameobj.GetComponent<GardenZhongzhi>();
			GardenZ.DqTudi = TuDi;
			GardenZ.ZhongZiId = 2;
			GardenZ.gardenName.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9183);
			GardenZ.Grass = Game.GardenMgr.Grass;
			spritName("jingshi");
			UIButtonMessage UIbut  = GardenZ.zhongzhi.GetComponent<UIButtonMessage>();
			UIbut.target = gardenui;
			GameObject.DestroyImmediate(garden_leixing);
		}
	}
	
	/// <summary>
	/// Sets the same seed sprite name on all five frame panels of GardenZ.
	/// </summary>
	void spritName(string name)
	{
			GardenPanelkuang kuang1 =  GardenZ.panel_kuang1.GetComponent<GardenPanelkuang>();
			kuang1.ZhongZi.spriteName = name;
			GardenPanelkuang kuang2 =  GardenZ.panel_kuang2.GetComponent<GardenPanelkuang>();
			kuang2.ZhongZi.spriteName = name;
			GardenPanelkuang kuang3 =  GardenZ.panel_kuang3.GetComponent<GardenPanelkuang>();
			kuang3.ZhongZi.spriteName = name;
			GardenPanelkuang kuang4 =  GardenZ.panel_kuang4.GetComponent<GardenPanelkuang>();
			kuang4.ZhongZi.spriteName = name;
			GardenPanelkuang kuang5 =  GardenZ.panel_kuang5.GetComponent<GardenPanelkuang>();
		    kuang5.ZhongZi.spriteName = name;
	}
	
}
