/*
 * Shows a number of up to four digits as sprites, hiding leading zeros and centring by how many
 * digits show, and can float it upward while it grows and fades. SettNr splits the value with
 * GetNr by repeated subtraction, gives each digit the sprite id digit plus 11 (so 0 is id 11), and
 * then calls SettNrPos to lay out the visible sprites. Setting score starts the float. Reset
 * restores colour, position and the flag so the object can be reused before the next SettNr.
 */
using UnityEngine;

public class DimondScore : MonoBehaviour {

	public tk2dSprite One;
	public tk2dSprite Two;
	public tk2dSprite Three;
	public tk2dSprite Fyra;
	
	/// <summary>
	/// Captured in Start so Reset can undo the upward float.
	/// </summary>
	private Vector3 StartPos;
	
	private int m_currentNr;
	public bool TempRemoveNr;
	
	public bool score = false;
	
	public int CurrentNr { get { return m_currentNr; } }
	
	private int tempC;
	/// <summary>
	/// First is set once a nonzero digit has been placed, so later zero digits print as 0 instead
	/// of being hidden.
	/// </summary>
	private bool First;
	/// <summary>
	/// Counts visible sprites so SettNrPos can pick a layout.
	/// </summary>
	private int NumberShowing;
	private Vector3 tempPos;
	private Color C;
	// Use this for initialization
	void Start () {
		StartPos = transform.localPosition;
	}
	
	void Update () {
		// While score is set, the number rises 10 units per second in world space and grows by 1
		// per second on every axis.
		if(score)
		{
			transform.position += Vector3.up * Time.deltaTime * 10;
			transform.localScale += Vector3.one * Time.deltaTime;
			
			//start to lower alpha
			LowerA(3);
		}
	}
	
	public void SettNr(int value)
	{
		m_currentNr = value;
		// Hiding all sprites first means digits that are not reached stay off, so 7 shows only the
		// ones sprite.
		One.renderer.enabled = false;
		Two.renderer.enabled = false;
		Three.renderer.enabled = false;
		Fyra.renderer.enabled = false;
		
		NumberShowing = 0;
		First = false;
		
		
		

		// Trace for 2050: thousands gives 2 (id 13), remainder 50; hundreds gives -1 but First is
		// set, so it shows 0; tens gives 5 (id 16); ones gives -1 and shows 0.
		tempC = GetNr(out value, value, 1000);
		if(tempC > 0)
		{
			First = true;
			One.spriteId = tempC + 11;
			One.renderer.enabled = true;
			NumberShowing ++;
		}
		
		tempC = GetNr(out value, value, 100);
		if(tempC > 0)
		{
			First = true;
			Two.spriteId = tempC + 11;
			Two.renderer.enabled = true;
			NumberShowing ++;
		}else{
			if(First)
			{
				Two.spriteId = 11;
				Two.renderer.enabled = true;
				NumberShowing ++;
			}
		}
		
		tempC = GetNr(out value, value, 10);
		if(tempC > 0)
		{
			First = true;
			Three.spriteId = tempC + 11;
			Three.renderer.enabled = true;
			NumberShowing ++;
		}else{
			if(First)
			{
				Three.spriteId = 11;
				Three.renderer.enabled = true;
				NumberShowing ++;
			}
		}
		
		// The ones digit always shows, so a value of 0 or below appears as a single 0.
		tempC = GetNr(out value, value, 1);
		if(tempC > 0)
		{
			First = true;
			Fyra.spriteId = tempC + 11;
			Fyra.renderer.enabled = true;
			NumberShowing++;
		}else{
			Fyra.spriteId = 11;
			Fyra.renderer.enabled = true;
			NumberShowing ++;
		}
		
		
		
		SettNrPos();
	}
	
	/// <summary>
	/// Spaces the visible digits about 20 units apart on local x and starts further left as more
	/// digits show, so the group stays centred near x 10. Only x changes, and hidden sprites keep
	/// their old place.
	/// </summary>
	private void SettNrPos()
	{
		if(NumberShowing == 4)
		{
			
			tempPos = One.transform.localPosition;
			tempPos.x = -20;
			One.transform.localPosition = tempPos;
			
			tempPos = Two.transform.localPosition;
			tempPos.x = 0;
			Two.transform.localPosition = tempPos;
			
			tempPos = Three.transform.localPosition;
			tempPos.x = 20;
			Three.transform.localPosition = tempPos;
			
			tempPos = Fyra.transform.localPosition;
			tempPos.x = 40;
			Fyra.transform.localPosition = tempPos;
		}else if(NumberShowing == 3)
		{
			tempPos = Two.transform.localPosition;
			tempPos.x = -10;
			Two.transform.localPosition = tempPos;
			
			tempPos = Three.transform.localPosition;
			tempPos.x = 11;
			Three.transform.localPosition = tempPos;
			
			tempPos = Fyra.transform.localPosition;
			tempPos.x = 32;
			Fyra.transform.localPosition = tempPos;
		}else if(NumberShowing == 2)
		{
			tempPos = Three.transform.localPosition;
			tempPos.x = 1;
			Three.transform.localPosition = tempPos;
			
			tempPos = Fyra.transform.localPosition;
			tempPos.x = 20;
			Fyra.transform.localPosition = tempPos;
		}else if(NumberShowing == 1)
		{
			tempPos = Fyra.transform.localPosition;
			tempPos.x = 11;
			Fyra.transform.localPosition = tempPos;
		}
	}
	
	/// <summary>
	/// Counts how many times minus fits into current and passes the remainder out. It returns -1
	/// rather than 0 when minus does not fit, which callers treat as a zero digit. Example: 50 and
	/// 10 give 5 with remainder 0. It reuses the shared tempC field.
	/// </summary>
	private int GetNr(out int RetrunValue, int current, int minus)
	{
		tempC = 0;
		RetrunValue = current;
		if(RetrunValue >= minus)
		{
			while(RetrunValue >= minus)
			{
				tempC ++;
				RetrunValue -= minus;
			}
			return tempC;
		}
		
		return -1;
	}
	
	/// <summary>
	/// Lowers each digit's alpha by Speed per second. Once the first sprite's alpha drops below
	/// zero, all digits hide and the scale returns to 1. The upward move continues until Reset
	/// clears score.
	/// </summary>
	public void LowerA(int Speed)
	{
		C = One.color;
		C.a -= Time.deltaTime * Speed;
		One.color = C;
		
		C = Two.color;
		C.a -= Time.deltaTime * Speed;
		Two.color = C;
		
		C = Three.color;
		C.a -= Time.deltaTime * Speed;
		Three.color = C;
		
		C = Fyra.color;
		C.a -= Time.deltaTime * Speed;
		Fyra.color = C;
		
		if(One.color.a < 0)
		{
			One.renderer.enabled = false;
			Two.renderer.enabled = false;
			Three.renderer.enabled = false;
			Fyra.renderer.enabled = false;
			transform.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// Decrements the stored number and redraws it through SettNr.
	/// </summary>
	public void RemoveNr()
	{
		m_currentNr --;
		SettNr(m_currentNr);
	}
	
	public void Hide()
	{
		One.renderer.enabled = false;
		Two.renderer.enabled = false;
		Three.renderer.enabled = false;
		Fyra.renderer.enabled = false;
	}
	
	/// <summary>
	/// Leaves the digits opaque white but hidden. A later SettNr is needed to show a value.
	/// </summary>
	public void Reset()
	{
		C = Color.white;
		One.color = C;
		Two.color = C;
		Three.color = C;
		Fyra.color = C;
		
		One.renderer.enabled = false;
		Two.renderer.enabled = false;
		Three.renderer.enabled = false;
		Fyra.renderer.enabled = false;
		
		transform.localPosition = StartPos;
		score = false;
	}
}
