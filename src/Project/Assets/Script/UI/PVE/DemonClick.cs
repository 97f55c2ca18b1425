using UnityEngine;

public class DemonClick : MonoBehaviour {

	public Transform m_currentPosImg;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Moves the position marker onto this object, 5 units lower.
	/// </summary>
	void OnClick () {
		Vector3 vec = transform.localPosition;
		vec.y -= 5;
		m_currentPosImg.localPosition = vec;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
