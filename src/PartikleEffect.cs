/*
 * A plain object updated by GameHelper. Run takes a sprite, sets its alpha to 0 and gives it a
 * random scale. Update fades it in while the timer lasts, fades it out afterward, and moves it up
 * 50 units per second.
 */
using UnityEngine;

public class PartikleEffect{

	public tk2dSprite Img;
	Color C;
	float timer;

	public void Run(tk2dSprite img,float time){
		Img = img;
		C=Color.white;
		C.a =0;
		img.color = C;
		timer = time;
		Img.scale = Vector3.one* Random.Range(0.01f,0.25f);
	}

	public void Update()
	{
		if(timer >0)
		{
			if(C.a<1)
			{
				C.a += Time.deltaTime;
				Img.color = C;
			}
			timer -= Time.deltaTime;
		}else{
			C.a -= Time.deltaTime;
			Img.color = C;
		}
		Img.transform.position+= Vector3.up * Time.deltaTime * 50;
	}

	public void size(float X,float Y)
	{
		Img.scale = Vector3.one * Random.Range(X,Y);
	}
}
