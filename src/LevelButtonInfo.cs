/*
 * Level button with a lock image, gem ratings, and a pop effect in which its sprite shrinks back
 * to the start scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelButtonInfo : MonoBehaviour {

	public Button button;
	public List<tk2dSprite> dimonds;
	
	public float Increases = 1.2f;
	
	private Color tempC;
	
	public GameObject LockedImg;
	
	public bool LockOn;
	
	public Vector3 StartScale;
	
	private bool Done;
	
	/// <summary>
	/// A loced value of 0 means locked: the lock shows and every gem hides. Otherwise the first
	/// Dimonds gems are opaque and the rest sit at 0.3 alpha, so 2 of 3 gems gives 1, 1 and 0.3.
	/// </summary>
	public void Sett(int Dimonds, int loced)
	{
		if(loced == 0)
		{
			LockOn = true;
			LockedImg.SetActive(true);
		}else{
			LockOn = false;
			LockedImg.SetActive(false);
		}
		
		tempC = Color.white;
		for(int a = 0; a < dimonds.Count; a++)
		{
			if(loced == 0)
			{
				dimonds[a].gameObject.SetActive(false);
			
			}else{
				dimonds[a].gameObject.SetActive(true);
				if(a < Dimonds)
				{
					tempC.a = 1;
				}else{
					tempC.a = 0.3f;
				}
				dimonds[a].color = tempC;
			}
		}
		
		
	}
	
	// Use this for initialization
	void Start () {
		StartScale = button.Spriteimg.scale;
		// Done starts true, so no shrink runs until PlayEffect is called.
		Done = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Done)
		{
			// Shrinks by 1 per second on every axis until the x scale is at or below the start
			// scale. The last step can go slightly under it.
			if(button.Spriteimg.scale.x <= StartScale.x)
			{
				Done = true;
			}else{
				button.Spriteimg.scale -= Vector3.one * Time.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Sets the scale to Increases times the start scale (1.2 by default), and Update then shrinks
	/// it back. It relies on Start having captured StartScale.
	/// </summary>
	public void PlayEffect()
	{
		button.Spriteimg.scale = StartScale * Increases;
		Done = false;
	}
}
