/*
 * Reveals credits entries one after another. Run activates and plays the first animation and,
 * while entries remain, starts a timer, and Update shows the next entry every AddTime seconds
 * until the list is done.
 * Disabling this object hides all entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChowCredits : MonoBehaviour {

	public List<Animation> ShowOrder;
	public float AddTime;
	
	private float m_timer;
	private int m_counter;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void Run()
	{
		// Ignored while a sequence is running, so repeated calls do not restart it.
		if(m_timer > 0)return;
		m_timer = ShowOrder.Count > 1 ? AddTime : 0;
		m_counter = 0;
		ShowOrder[m_counter].gameObject.SetActive(true);
		ShowOrder[m_counter].Play();
		m_counter++;
		
	}
	
	void OnDisable()
	{
		for(int a = 0; a < ShowOrder.Count; a++)
		{
			ShowOrder[a].gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_timer > 0)
		{
			m_timer -= Time.deltaTime;
			
			if(m_timer <= 0)
			{
				ShowOrder[m_counter].gameObject.SetActive(true);
				ShowOrder[m_counter].Play();
				m_counter++;
				// The timer is rearmed only while entries remain. Leaving it at 0 ends the
				// sequence and lets Run start again.
				if(ShowOrder.Count > m_counter)
				{
					m_timer = AddTime;
				}else{
					m_timer = 0;
				}
			}
		}
	}
}
