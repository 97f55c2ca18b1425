/*
 * Pages a horizontal grid left or right with two image buttons; one instance of this script runs
 * per button, and _ShowName tells them apart. Start records the grid's starting x and a limit
 * seven cell widths further left. OnClick moves the grid by 89 units, clamped to those bounds.
 * Update enables or disables both buttons every frame from the grid's current x.
 */
using UnityEngine;



public class StuffBtnMgr_bw : MonoBehaviour
{
	public string 				_ShowName;
	public Transform 			_Grid;
	public UIImageButton		_LeftBtn;
	public UIImageButton		_RightBtn;
	
	private float 				_OffsetX;
	private float 				_GridPosX;
	private float				_StarNum;
	private float				_EndNum;
	
	void Start()
	{
		UIGrid Grid = _Grid.gameObject.GetComponent<UIGrid>();
		float gridWid = Grid.cellWidth;
		
		_StarNum = _Grid.transform.localPosition.x ;
		// For example, a start x of 0 and a cellWidth of 100 give _EndNum = -700.
		_EndNum = _StarNum - gridWid * 7 ;
		_RightBtn.GetComponentInChildren<UIImageButton>().enable = false ;
	}

	void Update ()
	{
		_GridPosX = _Grid.transform.localPosition.x ;
		// With _EndNum at -700 and a start of 0, the right button is enabled only while x is below
		// -13, and the left button only while x is above -52.
		if ( _GridPosX < ( _EndNum + 687f ) )
		{
			_RightBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = true ;
		}
		else
		{
			_RightBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = false ;		
		}

		if ( _GridPosX > ( _StarNum - 52f ))
		{
			_LeftBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = true ;
		}
		else
		{
			_LeftBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = false ;		
		}
	}

    private void OnClick()
    {
		     
		if (_ShowName == "left")
        {
			_RightBtn.GetComponentInChildren<UIImageButton>().enable = true ;
			
			_OffsetX = _Grid.transform.localPosition.x ;
			// If the grid is already at or right of the start, the left button is disabled and
			// nothing moves.
			if ( _OffsetX >= _StarNum )
			{
				_LeftBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = false ;
				return ;
			}
			
			_LeftBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = true ;
			
			// Moving left adds 89 and clamps at the start, so from x = -50 one click lands on 0,
			// not 39.
			_OffsetX += 89 ;
			if ( _OffsetX >= _StarNum )
			{
				_OffsetX = _StarNum ;	
			}
		
            _Grid.transform.localPosition = new Vector3(_OffsetX, _Grid.transform.localPosition.y, _Grid.transform.localPosition.z);
        }
		
		if (_ShowName == "right")
        {
            _LeftBtn.GetComponentInChildren<UIImageButton>().enable = true ;
			
			_OffsetX = _Grid.transform.localPosition.x ;
			if ( _OffsetX <= _EndNum )
			{
				_RightBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = false ;
				return ;
			}
			
			_RightBtn.gameObject.GetComponentInChildren<UIImageButton>().enable = true ;
		
			// Moving right subtracts 89 but stops at _EndNum + 178. With _EndNum at -700, a click
			// from -550 lands on -522 instead of -639.
			_OffsetX -= 89 ;
			if ( _OffsetX <= ( _EndNum + 178f ))
			{
				_OffsetX = _EndNum + 178f;
			}
		
            _Grid.transform.localPosition = new Vector3(_OffsetX, _Grid.transform.localPosition.y, _Grid.transform.localPosition.z);

        }
    }
}
