using UnityEngine;

public class PayMessageBox : MonoBehaviour 
{  	
	public GameObject _msgBox;
	// Use this for initialization
	void Start () 
	{
		// Unity's overloaded bool test skips a missing or destroyed box.
		if (_msgBox) 
		{
			_msgBox.SetActive (true);
		}
		transform.localPosition = new Vector3 (0f, 0f, -300);
	}
	void OnClickOK()
	{

	}
	// Update is called once per frame
	void Update () {
	}
}
