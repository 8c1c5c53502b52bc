/*
 * Shows a notice for an unlocked power-up. Show sets its sprite and localized text, and Update
 * hides it after five seconds or on the first mouse press.
 */
using UnityEngine;

public class PowerUnlocked : MonoBehaviour {
	
	public GameObject Obj;
	private bool m_active;
	private float m_timer;
	private bool Check;
	
	
	public tk2dSprite sprite;
	public tk2dTextMesh infotext;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		// Check stays false until the first Show, so Update does nothing before that.
		if(!Check)
		{
			return;	
		}
		
		
		if(m_active)
		{
			if(m_timer > 0)
			{
				m_timer -= Time.deltaTime;
				
				if(m_timer <= 0)
				{
					Obj.SetActive(false);
					m_active = false;
				}
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				Obj.SetActive(false);
				m_active = false;
			}
		}
	}
	
	
	
	public void Show(int index)
	{
		if(index == 0)
		{
			sprite.spriteId = 35;
		}
		else if(index == 1)
		{
			sprite.spriteId = 34;
		}
		else if(index == 2)
		{
			sprite.spriteId = 36;
		}
		else if(index == 3)
		{
			sprite.spriteId = 33;
		}
		
		// Index must exist in the PowerUp text list. Values above 3 keep the previous sprite.
		infotext.text = Languish.SprakList.texts[(int)TextIndex.PowerUp].texts[index];
		infotext.Commit();
		
		
		Obj.SetActive(true);
		m_active = true;
		m_timer  = 5;
		Check = true;
		
		
	}
	
}
