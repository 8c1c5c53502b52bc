/*
 * Each frame, moves a displayed heart count toward CS.Harts at 10 per second and writes its whole
 * part to currentCounter. totalCounter is set to TotalHarts once, in Start.
 */
using UnityEngine;

public class HartCalc : MonoBehaviour {

	private float m_currentTimerHarts = 0f;
	
	public UpperDiamants totalCounter;
	public UpperDiamants currentCounter;
	public int m_target = 0;
	
	public CenterScore CS;
	
	public int TotalHarts = 20;

	// Use this for initialization
	void Start () {
		m_target = CS.Harts;
		totalCounter.CurrentInt = TotalHarts;
		m_currentTimerHarts = m_target;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// CS.Harts is read again every frame, so it always decides the target.
		m_target = CS.Harts;
		if(m_target < m_currentTimerHarts)
		{
			m_currentTimerHarts = Mathf.MoveTowards(m_currentTimerHarts, m_target, Time.deltaTime*10);
		}
		if(m_target > m_currentTimerHarts)
		{
			m_currentTimerHarts = Mathf.MoveTowards(m_currentTimerHarts, m_target, Time.deltaTime*10);
		}
		
		// The cast truncates, so when counting down from 5 the counter shows 4 as soon as the
		// value drops below 5.
		currentCounter.CurrentInt = (int)m_currentTimerHarts;
	}
	
	
	public void GoTo(int Number)
	{
		m_target = Number;
	}
}
