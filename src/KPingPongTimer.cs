/*
 * Plain class holding a private speed value, with empty Begin and Update methods.
 */
using UnityEngine;

public class KPingPongTimer 
{
	private float m_speed;

	public void Begin()
	{

	}

	private void Update()
	{

	}
}
