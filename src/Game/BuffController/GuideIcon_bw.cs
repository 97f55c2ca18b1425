/*
 * Shows a labelled direction arrow for a guide step and keeps it over a target transform in
 * LateUpdate, shifted by the step's offsets. Param picks the arrow: 0 changes nothing, 1 is right,
 * 2 is down and 3 is left. Other values switch on only the root and still start tracking.
 */
using UnityEngine;

public class GuideIcon_bw : MonoBehaviour
{
	private Transform _Transform;

	private GuidePopUp_bw _GuidePopUp;

	public UILabel _labLeft;

	public UILabel _labRight;

	public UILabel _labDown;

	public GameObject _left;

	public GameObject _right;

	public GameObject _down;

	public Transform _transform;

	public GameObject _gameObject;

	public void Open_bw(GuidePopUp_bw pop, Transform targetTrans)
	{
		// Returns before anything changes, so the previous arrow and target stay in place.
		if (pop.Param == 0)
		{
			return;
		}
		base.gameObject.active = true;
		if (pop.Param == 1)
		{
			if (this._gameObject != null)
			{
				this._gameObject.SetActive(true);
				this._transform.gameObject.SetActive(true);
			}
			this._right.SetActiveRecursively(true);
			this._labRight.text = pop.Text;
		}
		else if (pop.Param == 2)
		{
			if (this._gameObject != null)
			{
				this._gameObject.SetActive(true);
				this._transform.gameObject.SetActive(true);
			}
			this._down.SetActiveRecursively(true);
			this._labDown.text = pop.Text;
		}
		else if (pop.Param == 3)
		{
			if (this._gameObject != null)
			{
				this._gameObject.SetActive(true);
				this._transform.gameObject.SetActive(true);
			}
			this._left.SetActiveRecursively(true);
			this._labLeft.text = pop.Text;
		}
		// Storing the target starts the per-frame tracking in LateUpdate.
		this._Transform = targetTrans;
		this._GuidePopUp = pop;
	}

	public void HideArrow_bw()
	{
		this._left.SetActiveRecursively(false);
		this._right.SetActiveRecursively(false);
		this._down.SetActiveRecursively(false);
	}

	private void LateUpdate()
	{
		if (this._Transform != null)
		{
			Vector3 position = this._Transform.position;
			this._transform.position = position;
			position = this._transform.localPosition;
			// Both X offsets add together. For example, OffsetX 10, OffsetX_1 -4 and OffsetY 20
			// shift the icon by (+6,+20).
			position.x += (float)this._GuidePopUp.OffsetX;
			position.x += (float)this._GuidePopUp.OffsetX_1;
			position.y += (float)this._GuidePopUp.OffsetY;
			position.z = 0f;
			this._transform.localPosition = position;
		}
	}

	private void Start()
	{
		if (this._gameObject != null)
		{
			this._gameObject.SetActive(true);
		}
	}
}
