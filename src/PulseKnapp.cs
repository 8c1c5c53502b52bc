using UnityEngine;

//Pulses the object's scale around its start scale while running
public class PulseKnapp : MonoBehaviour 
{
	public float PulseRange = 0.1f;
	public float Speed = 6;

	private Vector3 m_StartScale;
	private bool m_running;
	private float m_timer;

	private void Update () 
	{
		if (m_running)
		{
			m_timer += Time.deltaTime * Speed;
			transform.localScale = m_StartScale * (1 + Mathf.Sin(m_timer) * PulseRange);
		}
	}

	public void RunPulse()
	{
		if (!m_running)
		{
			m_StartScale = transform.localScale;
			m_timer = 0;
			m_running = true;
		}
	}

	//Stops the pulse and puts the start scale back
	public void End()
	{
		if (m_running)
		{
			transform.localScale = m_StartScale;
			m_running = false;
		}
	}
}
