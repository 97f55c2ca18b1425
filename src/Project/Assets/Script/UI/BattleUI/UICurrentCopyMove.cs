/*
 * Init takes a 1-based flag index, groups flags four to a row, and from the fourth row on sets the
 * y of the ancestor held in mGrid to 129 plus 109 per row past the third.
 */
using UnityEngine;

public class UICurrentCopyMove : MonoBehaviour {
	private static bool mHasInit = false;
	private const float GridYPositionFullSceneFlag = 129f;
	private const float GridYPositionOffset = 109f;
	public int index = -1;
	public Transform trans;
	public  float mTime;
	private	float mCTime;
	
	private	int mDir;
	
	private float from;
	private float to;
	
	private Transform mGrid;
	void Start()
	{
		mCTime = 0;
		mDir = 1;
		from = transform.localPosition.y;
		to = from + 10;
		mHasInit = false;
	}

	public void Init(int index)
	{
		if (mGrid == null)
		{
			// Three parents up from this object; cached after the first call.
			mGrid = transform.parent.parent.parent;
		}
		// E.g. index 13 gives row 3 and y = 129 + 109 = 238; indices 1–12 leave mGrid where it is.
		int lineindex = (index - 1) / 4;
		if (lineindex > 2)
		{
			int gridadd = lineindex - 2;
			float dix = GridYPositionFullSceneFlag + GridYPositionOffset * gridadd;
			Vector3 sp = mGrid.localPosition;
			sp.y = dix;
			mGrid.localPosition = sp;
		}
	}
}
