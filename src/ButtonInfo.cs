using UnityEngine;

public class ButtonInfo : MonoBehaviour 
{

	//Vars
	public GameObject HittBox;
	public tk2dSprite img;
	public Vector3 StartScale;

	private bool Done;

	public float Increases = 1.2f;
	
	private void Start () 
	{
		StartScale = img.scale;
		Done = true;
	}
	
	private void Update () 
	{
			if (!Done) //if not done
			{
				if(img.scale.x <= StartScale.x) //and effect has shown
			{
				Done = true; //set done
			}
			else
			{
				img.scale -= Vector3.one * Time.deltaTime;//else move towards staring
			}
			}
	}

	public void PlayEffect()
	{
		img.scale = StartScale * Increases; 
		Done = false;
	}
}
