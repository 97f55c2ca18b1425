/*
 * Animates a plot's slider to full, then tells GardenUI that planting or harvesting finished,
 * passing the plot id from the parent Gardentudi.
 */
using UnityEngine;

public class GardenSlider : MonoBehaviour {
	 public GardenUI GardenZhu;
	 private UISlider Sli;
	 float index = 0f;
     float index1 = 0f;
	 float i = 0;
	 GameObject ClickTuDi1;
	 int Tudi_Id;
	void Start () {
		Gardentudi tudi = gameObject.transform.parent.gameObject.GetComponent<Gardentudi>();
	    Tudi_Id = tudi.Tudi_id;
	}
	
	public void GPlant(GameObject ClickTuDi)
	{
		ClickTuDi1 = ClickTuDi;
		index1 = 0;
		Sli = gameObject.GetComponent<UISlider>();
		i = 1;
	}
	
	public void GHarvest()
	{
		index1 =1;
		Sli = gameObject.GetComponent<UISlider>();
		i = 1;
	}
	
	// Update is called once per frame
		void Update () {
		// While i is 1, index grows by 0.1 each frame; once the slider is full, it hides itself,
		// calls back by index1 (1 harvest, 0 plant) and clears both flags.
		if(i == 1)
		{
			index = index +0.1f;
			if(Sli.sliderValue < 1.0000)
			{
			Sli.sliderValue = index;
			}else if(Sli.sliderValue >= 1.0000)
			{
				gameObject.SetActive(false);
				if(index1 == 1)
				{
					GardenZhu.GardenHarvest(Tudi_Id);
				}
				if(index1 == 0)
				{
				 GardenZhu.GardenPlant2(Tudi_Id);
				}
				index=0;
				i = 0;
			}
		}
	}
}
