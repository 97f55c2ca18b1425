/*
 * Shows lamp experience as a slider with three thresholds. RefreshData stores the thresholds and
 * the current exp, sets the slider to exp / max and relabels the points. OnEnable loads the two
 * state texts and resets to 0 exp with thresholds 10, 30 and 60.
 */
using UnityEngine;

public class UILampExp : MonoBehaviour {
	public UISlider m_ExpSlider;
	
	public UILabel m_expPoint0;
	public UILabel m_expPoint1;
	public UILabel m_expPoint2;
	
	private string m_canAchieve;
	private string m_hasAchieve;
	
	private int m_curExp = 0;
	private int m_maxExp = 60;
	private int m_secondExp = 30;
	private int m_firstExp = 10;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		try {
			m_canAchieve = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9023);
			m_hasAchieve = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029);	
		}catch(System.Exception){}
		reset();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void reset()
	{
		m_ExpSlider.visible = false;
		RefreshData(new int[3] {10,30,60},0,0);
	}
	
	/// <summary>
	/// All labels first get their threshold values. The reached ones then read "can achieve", and
	/// the first (reached − count) are overwritten with "has achieved". Only an exact match with
	/// max counts as the third threshold. For example, exp 35 with count 1 gives reached 2: label 0
	/// reads "has", label 1 reads "can" and label 2 reads "60".
	/// </summary>
	public void UpdateAchievePoint(int count)
	{
		UILabel[] labels = new UILabel[3] {m_expPoint0,m_expPoint1,m_expPoint2};
		int achieveCount = 0;
		if (m_curExp == m_maxExp)
		{
			achieveCount = 3;
		}
		else if (m_curExp >= m_secondExp)
		{
			achieveCount = 2;
		}
		else if (m_curExp >= m_firstExp)
		{
			achieveCount = 1;
		}
		else
		{
			achieveCount = 0;
		}
		m_expPoint2.text = m_maxExp.ToString();
		m_expPoint1.text = m_secondExp.ToString();
		m_expPoint0.text = m_firstExp.ToString();
		for (int i = 0; i < achieveCount; ++i)
		{
			labels[i].text = m_canAchieve;
		}
		
		if (achieveCount - count <= 0)
		{
			return;
		}
		for (int i = 0; i < achieveCount - count; ++i)
		{
			labels[i].text = m_hasAchieve;
		}
	}
	
	public void RefreshData(int[] explist, int exp, int count)
	{
		m_firstExp = explist[0];
		m_secondExp = explist[1];
		m_maxExp = explist[2];
		
		m_ExpSlider.sliderValue = (float)exp/(float)m_maxExp;
		
		m_curExp = exp;
		
		UpdateAchievePoint(count);
	}
}
