/*
 * Each frame sets this object's sprite depth from its world Y position, using the two area
 * components that Start finds on the scene object named NearMap; Update does nothing until all
 * three references are set.
 */
using UnityEngine;

public class UpdateDepth : MonoBehaviour {
		
	private NearMapArea_bw mNearRange;
	
	private MoveArea_bw mMoveRange;
		
	private EasyMotion2D.SpriteRenderer mSpriteRenderer;

    private bool mDepthLimit = true;
	
	void Update ()
	{
        if(mSpriteRenderer != null && mMoveRange != null && mNearRange != null)
        {
		    float pos = transform.position.y;
            if (mSpriteRenderer != null && mNearRange != null)
		    {
                if (mDepthLimit)
                    mSpriteRenderer.depth = mNearRange.UpdateNearDepth(pos < mMoveRange.TopMax ? pos : mMoveRange.TopMax);
                else
                    mSpriteRenderer.depth = (int)pos;
		    }
        }
		
	}
	
	void Start ()
	{
		mSpriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
		
		GameObject map = GameObject.Find("NearMap");
		
		if(map == null)
		{
			Debug.LogError("no map load");
		}
		else 
		{
			mMoveRange = map.GetComponent<MoveArea_bw>();
			
			mNearRange = map.GetComponent<NearMapArea_bw>();
            
		}
		
	}
	
}
