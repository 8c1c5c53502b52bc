/*
 * Fades a tk2d sprite's alpha toward a target at a fixed rate, driven by the caller. BeginFead
 * sets the start alpha, rate and target and shows the sprite. The owner then calls FeadUpdate, or
 * its ExtraSpeed overload, every frame until it returns true, because Update is empty. Sett writes
 * alpha directly and hides the sprite at zero or below. C is read from the sprite in Awake, so the
 * sprite's RGB is preserved.
 */
using UnityEngine;

public class Kfead : MonoBehaviour 
{
	private tk2dSprite sprite;
	private Color C;
	private float m_speed;
	private float m_target;
	private bool m_runing;

	private void Awake()
	{
		sprite = GetComponent<tk2dSprite>();
		 C = sprite.color;
	}

	/*
	 * speed = hur fort C ska ändras, ska vara + eller -
	 * target = når C får detta värde
	 * start = C vid Begin
	 */
	public void BeginFead(float Speed, float Target, float Start)
	{
		m_runing = true;
		C.a = Start;
		m_speed = Speed;
		m_target = Target;
		sprite.color = C;
		sprite.renderer.enabled = true;

		// Flips the sign so the rate always heads toward the target. Speed -2 with Start 0 and
		// Target 1 becomes +2. When Start equals Target, the sign is left as given.
		if (m_speed < 0)
			if (C.a < m_target)
				m_speed = -m_speed;
		if (m_speed > 0)
			if (C.a > m_target)
				m_speed = -m_speed;
	}

	private void Update()
	{
	}

	//sett ska endast användas innan bilden ska börja färdas
	public void Sett(float alpha)
	{
		if (alpha <= 0)
			sprite.renderer.enabled = false;
		else
			sprite.renderer.enabled = true;

		C.a = alpha;
		sprite.color = C;
	}

	//returnerar true när den har färdats
	public bool FeadUpdate()
	{
		// A stopped fade returns false, so true is reported only once per fade.
		if (!m_runing)
			return false;
		C.a += m_speed * Time.deltaTime;
		// A rising fade clamps alpha to the target and leaves the sprite shown. A falling fade
		// hides the sprite without clamping alpha. A zero rate finishes immediately.
		if (m_speed > 0)
		{
			if (C.a > m_target)
			{
				C.a = m_target;
				sprite.color = C;
				m_runing = false;
				return true;	
			}	
			
		}
		else if (m_speed < 0)
		{
			if (C.a < m_target)
			{
				m_runing = false;
				HideImg();
				return true;	
			}
		}
		else
		{
			m_runing = false;
			return true;
		}
		sprite.color = C;
		return false;
	}

	public bool FeadUpdate(float ExtraSpeed)
	{
		if (!m_runing)
			return false;
		// ExtraSpeed multiplies the rate, so 2 halves the fade time.
		C.a += m_speed * Time.deltaTime * ExtraSpeed;
		if (m_speed > 0)
		{
			if (C.a > m_target)
			{
				C.a = m_target;
				sprite.color = C;
				m_runing = false;
				return true;	
			}	

		}
		else if (m_speed < 0)
		{
			if (C.a < m_target)
			{
				m_runing = false;
				HideImg();
				return true;	
			}
		}
		else
		{
			m_runing = false;
			return true;
		}
		sprite.color = C;
		return false;
	}

	public void HideImg()
	{
		sprite.renderer.enabled = false;
	}

	public bool Runing
	{
		get
		{
			return m_runing; 
		}
		// Setting this to false stops a fade without hiding or clamping the sprite.
		set
		{
			m_runing = value; 
		}
	}
}
