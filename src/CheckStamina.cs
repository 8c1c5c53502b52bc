/*
 * Shrinks a stamina bar sprite's x scale in proportion to CurrentStamina/MaxStamina, reaching 0 at
 * empty, and shifts its x position by an amount linear in that ratio, using the extents measured
 * in Start.
 */
using UnityEngine;

public class CheckStamina : MonoBehaviour {

	public tk2dBaseSprite sprite;
	
	public float MaxStamina = 100;
	public float CurrentStamina = 100;
	
	float StartXScale;
	
	Vector3 scale;
	
	float LX;
	float spriteXPos;
	
	
	int m_staminaDir = 1;
	
	Vector3 pos;
	// Use this for initialization
	void Start () {
		scale = sprite.scale;
		StartXScale = scale.x;
		
		LX = sprite.GetBounds().extents.x;
		
		
		pos = sprite.transform.localPosition;
		
		spriteXPos = pos.x;
	}
	

	
	public void SettStamina(float stamina)
	{
		CurrentStamina = stamina;
		
		if(CurrentStamina > 0)
		{
			
			scale.x = StartXScale * (CurrentStamina/MaxStamina);
		}
		else
		{
			
			scale.x = 0;
		}
		
		
		sprite.scale = scale;
		// m_staminaDir is always 1 here, so the shift goes the same way each time.
		pos.x =  spriteXPos + ((LX*(scale.x/StartXScale))-((LX*StartXScale)*0.5f))*m_staminaDir;
		sprite.transform.localPosition = pos;
	}
}
