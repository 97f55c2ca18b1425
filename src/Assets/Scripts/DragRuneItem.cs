/*
 * Lets the player swipe the rune strip and turns a fast enough swipe into a page turn. On press it
 * records the hit point, the time and the target's local x, and builds a plane through the hit
 * point facing along the camera's back vector. While dragging, OnDrag casts the touch onto that
 * plane and moves target by the world offset since the last point. On release, a local-x speed
 * above 50 units per second sends OnTurnPage to BagController.
 */
using UnityEngine;

public class DragRuneItem : MonoBehaviour
{
	public RuneHeriBagController BagController;
	public Transform target;
	Plane mPlane;
	float lastLocalPostionX;
	Vector3 mLastPos;
	float pressLastTime;
	
	void OnPress(bool pressed) { 
		if (pressed) 
		{
			mLastPos = UICamera.lastHit.point;
			pressLastTime = Time.timeSinceLevelLoad;
			lastLocalPostionX = target.transform.localPosition.x;
			
			Transform trans = UICamera.lastCamera.transform;
			// OnDrag raycasts against this plane, so it must be rebuilt on every press before any
			// drag arrives.
			mPlane = new Plane(trans.rotation * Vector3.back, mLastPos);
		}
		else
		{
			float del = target.transform.localPosition.x - lastLocalPostionX;
			float curTime = Time.timeSinceLevelLoad;	
			float delt = curTime - pressLastTime;
			// Speed is local x change divided by seconds held; for example 120 units in 0.5 s
			// gives 240, which passes the 50 threshold.
			float	v = del/delt;
			
			if (Mathf.Abs(v) > 50)
			{
				// Moving right (positive speed) sends direction 0, which RuneHeriBagController
				// treats as stepping back; moving left sends 1, stepping forward.
				if (v > 0)
				{
					BagController.SendMessage("OnTurnPage", 0, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					BagController.SendMessage("OnTurnPage", 1, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	void OnDrag (Vector2 delta) { 
		if (enabled && gameObject.active && target != null)
		{
			Ray ray = UICamera.lastCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			float dist = 0f;
			
			if (mPlane.Raycast(ray, out dist)) 
			{
				Vector3 currentPos = ray.GetPoint(dist);
				// mLastPos is advanced each frame, so the offset is incremental rather than
				// measured from the press point.
				Vector3 offset = currentPos - mLastPos;
				mLastPos = currentPos;
				
				if (offset.x != 0f || offset.y != 0f) 
				{
					offset = target.InverseTransformDirection(offset);
					offset.Scale(Vector3.one);
					offset = target.TransformDirection(offset);
				}
				
				target.position += offset;
				
			}
		}
	}
	
}
