/*
 * Builds a log from tiles sized to Box. Start hides the box and counts tiles from its width, then
 * clones the template Sprite as children: one end tile, the middle tiles, and a final end tile. It
 * resizes and shifts the box to cover them and moves the box's rotation onto this object.
 */
using UnityEngine;

public class TileLoggs : MonoBehaviour {
	public GameObject Box;
	public tk2dSprite Sprite;
	
	private float Width;
	private float LeftOver;
	private Vector3 pos;
	
	private GameObject m_tempObj;
	
	
	private int Total;
	
	public bool Test;
	
	void Start () {
		Sprite.scale = Vector3.one * 0.45f;
		
		Box.renderer.enabled = false;
		Width = Box.transform.localScale.x;
		
		// For example, width 200 gives (int)(4.76-0.5) = 4. That yields one start tile, three
		// middles and one end.
		Total = (int)((Width / 42) - 0.5f);
		
		
		pos = Box.transform.position;
		
		
		pos -= Vector3.right * ((Box.transform.localScale.x * 0.5f) -14);
		Sprite.transform.position = pos;
		
		
		
		
		Sprite.spriteId = WorldHelper.LoadLevel.GetTile(false);
		
		// Listed ids are flipped only for the clone and flipped back afterward, leaving the
		// template unchanged.
		if(Sprite.spriteId == 8 || Sprite.spriteId == 29 || Sprite.spriteId == 40)
		{
			Sprite.FlipX();
		}
		
		m_tempObj = (GameObject)Instantiate(Sprite.gameObject,Sprite.transform.position,Quaternion.identity);
		m_tempObj.transform.parent = transform;
		
		if(Sprite.spriteId == 8 || Sprite.spriteId == 29 || Sprite.spriteId == 40)
		{
			Sprite.FlipX();
		}
		
		for(int i = 0;i < Total - 1;i++)
		{
			AddMidlePart();
			
		}
		
		AddLastPart();
		
		Sprite.renderer.enabled = false;
		
		pos = Box.transform.localScale;
		
		// For example, Total 4 gives a box width of 5*42-14 = 196.
		pos.x = (Total+1) * 42 - 14;
		
		Box.transform.position += Vector3.right * ( pos.x  -Box.transform.localScale.x - 4) * 0.5f;
		
		Box.transform.localScale = pos;
		
		transform.rotation = Box.transform.rotation;
		
		Box.transform.localRotation = Quaternion.identity;
	}
	
	private void AddLastPart()
	{
		
		// LeftOver is never assigned here, so each tile steps 40 units right.
		Sprite.transform.position += Vector3.right * (40-LeftOver) ;
		
		
		
		Sprite.spriteId = WorldHelper.LoadLevel.GetTile(false);
		
		if(Sprite.spriteId == 7|| Sprite.spriteId == 32|| Sprite.spriteId == 45)
		{
			Sprite.FlipX();
		}
		
		m_tempObj = (GameObject)Instantiate(Sprite.gameObject,Sprite.transform.position,Quaternion.identity);
		m_tempObj.transform.parent = transform;
		
		if(Sprite.spriteId == 7|| Sprite.spriteId == 32|| Sprite.spriteId == 45)
		{
			Sprite.FlipX();
		}
	}
	
	private void AddMidlePart()
	{
		Sprite.transform.position += Vector3.right * (40-LeftOver);
		
		
		Sprite.spriteId = WorldHelper.LoadLevel.GetTile(true);
		
		// Sprite 11 is raised 1.2 units for its clone, then lowered back before the next step.
		if(Sprite.spriteId == 11)
		{
			Sprite.transform.position += Vector3.up * 1.2f;
		}
		
		
		m_tempObj = (GameObject)Instantiate(Sprite.gameObject,Sprite.transform.position,Quaternion.identity);
		m_tempObj.transform.parent = transform;
		
		if(Sprite.spriteId == 11)
		{
		Sprite.transform.position -= Vector3.up * 1.2f;
		}
	}
	
	void Update () {
	}
}
