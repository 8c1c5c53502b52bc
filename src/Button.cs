using UnityEngine;

[System.Serializable]
public class Button 
{
	/*
	 * This is the Button object
	 * Basicly it only detects if you press it
	 * 
	 * NASTY THING : The input should be 0 -> 768
	 * instead of the mouse position because of different
	 * resolutions make it not work right.
	 */


	//Info
	[SerializeField]
	public tk2dTextMesh Textimg;
	[SerializeField]
	public tk2dSprite Spriteimg;
	[SerializeField]
	public Transform PressBox; //should be the only thing you needto set

	public bool ButtonEffectOn;
	public float StartScale;

	private Color C = Color.white;
	public bool Showing;

	public Button() { } // Constructor

	//Returns if you have been pressed or not
	public bool CheckButton(Vector3 mousePos)
	{
		if (KHelper.Dist(	mousePos.x,	PressBox.position.x	) < PressBox.localScale.x * 0.5f)
		{
			if (KHelper.Dist(mousePos.y, PressBox.position.y) < PressBox.localScale.y * 0.5f)
			{
				return true;
			}
		}
		return false;
	}

	//Play Effects
	public void HoldEffect(bool Sett, bool Direct = false)
	{
			if (Spriteimg)
			{
				if (StartScale == 0)
				{
					StartScale = Spriteimg.scale.x;
				}

				if (Sett)
				{
					if (Spriteimg.scale.x < StartScale * 1.5f)
					{
						Spriteimg.scale += Vector3.one * StartScale * Time.deltaTime;
					}
				}
				else
				{
					if (Direct)
					{
						if (Spriteimg.scale.x != StartScale)
						{
							Spriteimg.scale = Vector3.one * StartScale;
						}
					}
					else
					{

						if (Spriteimg.scale.x > StartScale)
						{
							Spriteimg.scale -= Vector3.one * StartScale * Time.deltaTime;
						}
					}
					
				}
			}
			if (Textimg)
			{
				if (StartScale == 0)
				{
					StartScale = Textimg.scale.x;
				}
				//Play effect to make the text etc bigger
				if (Sett)
				{
					if (Textimg.scale.x < StartScale * 1.5f)
					{
						Textimg.scale += Vector3.one * StartScale * Time.deltaTime;
						Textimg.Commit();
					}
				}
				else
				{
					if (Direct)
					{
						if (Textimg.scale.x != StartScale)
						{
							Textimg.scale = Vector3.one * StartScale;
							Textimg.Commit();
						}
					}
					else
					{

						if (Textimg.scale.x > StartScale)
						{
							Textimg.scale -= Vector3.one * StartScale * Time.deltaTime;
							Textimg.Commit();
						}
					}
				}
			}
	}


	public bool Update()
	{	

		if (Textimg)
		{
			if (ButtonEffectOn)
			{
				if (C.a <= 0)
				{
					return true;
				}
				
				C.a -= Time.deltaTime * 2;
				Textimg.color = C;

				Textimg.scale += Vector3.one * Time.deltaTime;
				Textimg.Commit();
			}
			else
			{
				if (C.a <= 0)
				{
				return false;
				}
				C.a -= Time.deltaTime * 2;
				Textimg.color = C;
				Textimg.Commit();
		}
		}

		return false;
	}

	public void Reset()
	{}

	public void Show(bool Value)
	{
		if (Value)
		{
			if (!Showing)
			{
				if (Textimg)
				{
					Textimg.renderer.enabled = true;
				}
				if (Spriteimg)
				{
					Spriteimg.renderer.enabled = true;
				}
				Showing = true;
			}
		}

		if (!Value)
		{
			if (Showing)
			{
				if (Textimg)
				{
					Textimg.renderer.enabled = false;
				}
				if (Spriteimg)
				{
					Spriteimg.renderer.enabled = false;
				}
				Showing = false;
			}
		}
	}
}
