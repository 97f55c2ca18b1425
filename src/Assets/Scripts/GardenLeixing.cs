using UnityEngine;

/// <summary>
/// Only holds the two type buttons; it has no behaviour of its own.
/// </summary>
public class GardenLeixing : MonoBehaviour {
	public UIImageButton  Taiyang;
	public UIImageButton XinYunCao;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
