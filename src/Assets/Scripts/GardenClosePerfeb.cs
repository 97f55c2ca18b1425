using UnityEngine;



public class GardenClosePerfeb : MonoBehaviour {
	public GameObject garden_leixing;
	public GameObject garden_zhongzhi;
	public string name;
		// Use this for initialization
	void Start () {
	}
	

	// Update is called once per frame
	void Update () {
	
	}

	void  OnClick()
	{
		// Only "leixing" or "zhongzhi" destroys anything; the null checks make a repeat click do
		// nothing.
		if(name == "leixing"&&garden_leixing!= null)
		{
			GameObject.DestroyImmediate(garden_leixing);		 
		}
		if(name == "zhongzhi"&&garden_zhongzhi!= null)
		{
			GameObject.DestroyImmediate(garden_zhongzhi);		 
		}
	}
}
