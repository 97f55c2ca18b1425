using UnityEngine;

/// <summary>
/// Only holds references; GardenCreatperfab sets ZhongZi's sprite on each of five panels.
/// </summary>
public class GardenPanelkuang : MonoBehaviour {
	public UILabel label;
	public UISlicedSprite faguang;
	public UISlicedSprite tubiao;
	public UISprite suozhe;
	public UISprite texture;
	public UISprite ZhongZi;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
