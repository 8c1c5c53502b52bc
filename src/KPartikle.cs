/*
 * Runs a pooled 2D particle emitter. Start creates a fixed set of hidden OnePartikle sprites, and
 * inactive entries are reused instead of instantiating new ones. While Active, a CountDown fires
 * at random intervals and sets how many particles to launch. Update hands that quota to free pool
 * slots, each launched from SpawnPoint with random speed, spin, lifetime and fade rate drawn from
 * PartikleSettings. Each particle moves along its up axis, fades and grows until its own CountDown
 * expires, then hides and returns to the pool.
 */
using UnityEngine;
using System.Collections.Generic;


public class KPartikle : MonoBehaviour 
{
	public List<GameObject> Img;
	public int TotalPartikels;
	public GameObject Parent;
	public Transform SpawnPoint;
	public PartikleSettings Settings;
	public float AddPowerToSpeed = 1;

	List<OnePartikle> m_partikels;
	CountDown m_SpawnTimer;
	int i;
	int m_needToAddCounter;

	public bool Active;

	private void Start()
	{
		m_SpawnTimer = new CountDown();
		m_SpawnTimer.Start(Random.Range(Settings.MinMaxSpawnTime.x, Settings.MinMaxSpawnTime.y));
		m_partikels = new List<OnePartikle>();
		// TotalPartikels is consumed down to zero here, so after Start it no longer holds the pool
		// size.
		while (TotalPartikels > 0)
		{
			AddPartikle();
			TotalPartikels--;
		}
		// The emitter starts inactive, and Update does not tick the spawn timer until Active is
		// set.
		Active = false;
	}

	private void AddPartikle()
	{
		// Each slot gets a random template from Img; the integer Random.Range excludes Img.Count,
		// so the index stays in range.
		m_partikels.Add(new OnePartikle((GameObject)Instantiate(Img[Random.Range(0, Img.Count)]),
			                             Parent.transform));
	}

	private void RunPartikle(int p)
	{
		m_partikels[p].Run(AddPowerToSpeed * Random.Range(Settings.MinMaxSpeed.x, Settings.MinMaxSpeed.y), 
		                   SpawnPoint.rotation, 
		                   Random.Range(Settings.MinMaxRotation.x, Settings.MinMaxRotation.y),
		                   SpawnPoint.position,
		                   Random.Range(Settings.MinMaxLifeTime.x, Settings.MinMaxLifeTime.y),
		                   Random.Range(Settings.MinMaxAlphaSpeed.x, Settings.MinMaxAlphaSpeed.y));
	}

	private void Update()
	{
		// Live particles advance and free slots take pending launches in the same pass. With a
		// quota of 5 and 3 free slots, 2 launches stay pending for later frames.
		for (i = 0; i < m_partikels.Count; i++)
		{
			if (m_partikels[i].Active)
			{
				m_partikels[i].Update();
			}
			else if (m_needToAddCounter > 0)
			{
				m_needToAddCounter--;
				RunPartikle(i);
			}
		}

		if (!Active)
		{
			// Turning the emitter off drops pending launches, but particles already running still
			// advanced in the loop above.
			m_needToAddCounter = 0;
			return;
		}

		if (m_SpawnTimer.Count())
		{
			// The cast truncates, so a range of (1, 4) yields 1 to 3 unless the roll lands exactly
			// on 4.
			m_needToAddCounter = (int)Random.Range(Settings.MinMaxAddPartikle.x, Settings.MinMaxAddPartikle.y);
			m_SpawnTimer.Start(Random.Range(Settings.MinMaxSpawnTime.x, Settings.MinMaxSpawnTime.y));
		}
	}
}

public class OnePartikle
{
	public float Speed;
	public tk2dSprite Obj;
	public bool Active;

	public CountDown Life;
	Color C;
	float AlphaSpeed;

	public OnePartikle(GameObject O, Transform Parent)
	{
		Active = false;
		Obj = O.GetComponent<tk2dSprite>();
		Obj.transform.parent = Parent;
		Obj.renderer.enabled = false;
		C = Color.white;
		Life = new CountDown();
	}	

	/// <summary>
	/// Direction comes from SpawnPoint's rotation plus a random z spin, which Update follows
	/// through transform.up. Each launch resets alpha to 1 and scale to 50.
	/// </summary>
	public void Run(float SettSpeed, Quaternion Rotation, float RotationRange, Vector3 StartPos, float LifeTime, float ASpeed)
	{
		Speed = SettSpeed;
		Obj.transform.rotation = Rotation;
		Obj.transform.Rotate(Vector3.forward * RotationRange);
		Obj.transform.position = StartPos;
		Obj.renderer.enabled = true;

		C.a = 1;
		Obj.color = C;

		Active = true;
		AlphaSpeed = ASpeed;
		Obj.scale = Vector3.one * 50 ;
		Life.Start(LifeTime);
	}

	public void Update()
	{
		// Per second, the particle moves Speed units along its facing, loses AlphaSpeed of alpha
		// and grows by 180 in scale.
		Obj.transform.position += Obj.transform.up * Time.deltaTime * Speed;
		C.a -= Time.deltaTime * AlphaSpeed;
		Obj.color = C;
		Obj.scale += Vector3.one * Time.deltaTime * 180;
		if (Life.Count())
		{
			Active = false;
			Obj.renderer.enabled = false;
		}
	}
}

public class CountDown
{
	public float Speed;
	public float Value;
	public float StartValue;
	public bool Active;

	public CountDown()
	{
		Speed = 1;
	}

	//returns true when value goes below 0
	public bool Count()
	{
		// Returns true only on the frame Value crosses zero and deactivates at the same time, so a
		// finished timer reports once.
		if (!Active)
		{
			return false;
		}
		if (Value > 0)
		{
			Value -= Time.deltaTime * Speed;
			if (Value <= 0)
			{
				Active = false;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Restarts immediately, even while a countdown is still running.
	/// </summary>
	public void Start(float StartValue)
	{
		Value = StartValue;
		Active = true;
	}
}

/// <summary>
/// Each Vector2 holds a range for Random.Range: x is the minimum and y the maximum.
/// </summary>
[System.Serializable]
public class PartikleSettings
{
	public Vector2 MinMaxSpeed;
	public Vector2 MinMaxRotation;
	public Vector2 MinMaxSpawnTime;
	public Vector2 MinMaxAddPartikle;
	public Vector2 MinMaxLifeTime;
	public Vector2 MinMaxAlphaSpeed;
}
