/*
 * Plays a slam-in effect: after m_WaitTime seconds the object is shown and scaled from 10 down to
 * 1 over 0.6 s with accelerating easing. At the tween's 0.4 s wait point, OnShake shakes m_Shake
 * and loads and plays m_Music. When the tween finishes, EndHandler shows m_EndTarget and sends the
 * stored end handler and m_FinishHandler to m_Target. Start runs it once with no end handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UISmash : MonoBehaviour 
{
	public GameObject m_EndTarget = null;
	public GameObject m_Target = null;
	public String m_FinishHandler;
	public float m_WaitTime;
	public UIShake m_Shake;
	public String m_Music;

	String m_EndHander;
	private float m_BeginTime;
	private bool m_Begin;
	void Start()
	{
		Begin(String.Empty);
	}
	void Update()
	{
		if (m_Begin)
		{
			m_BeginTime += Time.deltaTime;
			// Time accumulates from deltaTime and fires once it exceeds m_WaitTime. Clearing
			// m_Begin afterwards stops any repeat until Begin is called again.
			if (m_BeginTime > m_WaitTime)
			{
				Process();
				m_Begin = false;
			}
		}
	}
	public void Begin(String endHander)
	{
		m_EndHander = endHander;
		if (m_EndTarget != null)
		{
			m_EndTarget.SetActiveRecursively(false);
		}
		m_BeginTime = 0;
		m_Begin = true;
	}
	private void Process()
	{
		Vector3 pos = transform.localPosition;
		Vector3 scale = transform.localScale;
		scale.x = 1;
		scale.z = 1;
		scale.y = 1;
		transform.localScale = scale;

		TweenScale tween = TweenScale.Begin(gameObject, 0.6f, Vector3.one);
		tween.method = UITweener.Method.Acceler;
		tween.from = new Vector3(10, 10, 10);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "EndHandler";
		tween.callWhenWait = "OnShake";
		tween.waitTime = 0.4f;
		TweenPosition positionTween = TweenPosition.Begin(gameObject, 0.5f, pos);
		positionTween.method = UITweener.Method.Acceler;
		positionTween.from = pos + new Vector3(0, 0, 0);
		Visible = true;
	}
	void EndHandler()
	{
		if (m_EndTarget != null)
		{
			m_EndTarget.SetActiveRecursively(true);
		}
		if (m_Target != null)
		{
			m_Target.SendMessage(m_EndHander, SendMessageOptions.DontRequireReceiver);
			m_Target.SendMessage(m_FinishHandler, SendMessageOptions.DontRequireReceiver);
			
		}
		// Cleared so that a handler name from one run is not sent again by a later one.
		m_EndHander = String.Empty;
	}
	void OnShake()
	{
		if (m_Shake != null)
		{
			m_Shake.Shake();
		}
		if (String.IsNullOrEmpty(m_Music))
		{
			return;
		}
		List<String> list = new List<string> { m_Music };
		// The clip is loaded and played in OnShakeCallback once the bundle download calls back.
		Global.Instance.BundleManagerN.DownLoad(list, OnShakeCallback, null, false, true);
	}
	void OnShakeCallback(object userData)
	{
        AudioClip clip = Global.Instance.BundleManagerN.LoadBundleResource(m_Music, string.Empty, true, typeof(UnityEngine.Object), false) as AudioClip;
		NGUITools.PlaySound(clip);
	}
    public bool Visible
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }
}
