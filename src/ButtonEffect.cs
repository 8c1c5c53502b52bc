/*
 * Pops a tk2d sprite: PlayEffect scales it up by Increases, then Update shrinks every axis by one
 * unit per second until x is back at the start scale.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {
	private tk2dSprite img;
	public Vector3  StartScale;
	private bool Done;
	public float Increases = 1.2f;
	void Start () {
	img = GetComponent<tk2dSprite>();
	StartScale = img.scale;
	Done = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Done)
		{
			if(img.scale.x <= StartScale.x)
				Done = true;
			else
				img.scale -= Vector3.one*Time.deltaTime;



		}

		


	}
	public void PlayEffect()
	{
		img.scale = StartScale*Increases;
		Done = false;




	}

}
