using UnityEngine;

//Shows the sign for a number of seconds and then hides it again
public class ShowSign : MonoBehaviour {

	private float m_timer;

	public void Begin(float seconds)
	{
		m_timer = seconds;
		gameObject.SetActive(true);
	}

	void Update () 
	{
		if(m_timer > 0)
		{
			m_timer -= Time.deltaTime;
			if(m_timer <= 0)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
