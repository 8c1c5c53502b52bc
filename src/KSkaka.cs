/*
 * Shakes this object's transform through a series of offsets and then returns it to its start.
 * SkakaNow sets Power and raises Skaka, and the next Update's StartSkak loads Counter from
 * TotalSkak. CalcSkak then applies one offset every SkakBetweenTime seconds and accumulates the
 * total in m_SkakaOff. When Counter runs out, the accumulated offset is removed at once, or eased
 * away by GoBack when LerpBack is set. Start registers this component as WorldHelper.kskaka.
 */
using UnityEngine;

public class KSkaka : MonoBehaviour 
{
	public float TotalSkak;
	public float SkakBetweenTime;
	public Vector3 RandomSkakNr;
	public bool LerpBack;
	public bool RandomOFF;

	private float m_SkakBetweenTime;

	private Vector3 m_SkakaOff;
	private Vector3 m_randomNr;
	private bool m_LerpingBack;

	//for other scripts to check
	public bool Skaka;

	public Vector3 Power = Vector3.one;
	public float Counter;
	public int SkakId;

	private Vector3 m_SkakDiff;

	private void Start()
	{
		WorldHelper.kskaka = this;
	}

	private void Update()
	{
		if (Skaka)
		{
			StartSkak();
		}
		if (Counter > 0)
		{
			CalcSkak();
		}
		if (m_LerpingBack)
		{
			GoBack();
		}
	}

	private void GoBack()
	{
		// Once the remaining offset is under 1 unit, the rest is removed in one step.
		if (m_SkakaOff.magnitude < 1f && m_SkakaOff.magnitude > -1f )
		{
			m_LerpingBack = false;
			transform.position -= m_SkakaOff;
			m_SkakDiff = Vector3.zero;
			m_SkakaOff = Vector3.zero;


		}
		else
		{
			// Each frame the offset shrinks by a factor of deltaTime * 10, and the transform moves
			// by the amount it shrank. Example: offset 6 with deltaTime 0.016 becomes 5.04, moving
			// 0.96.
			m_SkakDiff = m_SkakaOff; 
			m_SkakaOff = Vector3.Lerp(m_SkakaOff, Vector3.zero, Time.deltaTime*10);
			transform.position -= m_SkakDiff - m_SkakaOff;
		}
	}

	private void CalcSkak()
	{
		m_SkakBetweenTime -= Time.deltaTime;
		
		if (m_SkakBetweenTime <= 0)
		{
			
			// A random step lies within ±RandomSkakNr scaled by Power. With RandomOFF, the same
			// fixed step repeats: RandomSkakNr (1,0,0), Power 2 and TotalSkak 3 move x by -6 in
			// total.
			if (RandomOFF == false)
			{
				if (RandomSkakNr.x != 0)
				{
					m_randomNr.x = Random.Range(-(RandomSkakNr.x), RandomSkakNr.x) * Power.x;
				}
				if (RandomSkakNr.y != 0)
				{
					m_randomNr.y = Random.Range(-(RandomSkakNr.y), RandomSkakNr.y) * Power.y;
				}
				if (RandomSkakNr.z != 0)
				{
					m_randomNr.z = Random.Range(-(RandomSkakNr.z), RandomSkakNr.z) * Power.z;
				}
			}
			else
			{
				m_randomNr.x = RandomSkakNr.x * Power.x;
				m_randomNr.y = RandomSkakNr.y * Power.y;
				m_randomNr.z = RandomSkakNr.z * Power.z;
			}
			transform.position -= m_randomNr;
			// m_SkakaOff sums every step applied, so subtracting it later restores the original
			// position.
			m_SkakaOff -= m_randomNr;
			// Adding to the leftover time keeps the step rate even when a frame overshoots.
			m_SkakBetweenTime += SkakBetweenTime;
			Counter--;
		}
		
		if (Counter <= 0)
		{
			if (LerpBack)
			{
				m_LerpingBack = true;
			}
			else
			{
				transform.position -= m_SkakaOff;
				m_SkakaOff = Vector3.zero;
				m_SkakDiff = Vector3.zero;
				
			}
		}
		

	}

	public void StartSkak()
	{
		// While a shake or return is still running, Skaka stays true, so the start is retried each
		// frame and SkakId keeps rising.
		if (Counter <= 0 && !m_LerpingBack)
		{
			// A zero gap makes the first step happen on this same frame.
			m_SkakBetweenTime = 0;
			Skaka = false;
			Counter = TotalSkak;
		}
		SkakId++;
	}

	public void SkakaNow(float power)
	{
		Power = Vector3.one * power;
		Skaka = true;
	}

	public void SkakaNow(Vector3 power)
	{
		Power.x = power.x;
		Power.y = power.y;
		Power.z = power.z;
		Skaka = true;
	}
}
