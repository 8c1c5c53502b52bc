/*
 * Raises the sprite's alpha from 0 to 1 over about one second, holds it for 3 seconds, then lowers
 * it back to 0 and loads scene index 1.
 */
using UnityEngine;

public class FeadIn : MonoBehaviour {

	tk2dSprite sprite;
	/// <summary>
	/// Becomes true once the fade-in reaches full alpha.
	/// </summary>
	bool feedin;

	Color C;
	float Timer;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite> ();
		C = Color.white;
		C.a = 0;
		sprite.color = C;
	}
	
	// Update is called once per frame
	void Update () {

		if(!feedin)
		{
			C.a += Time.deltaTime;
			sprite.color = C;
			if(C.a >= 1)
			{
				Timer = 3;
				feedin = true;
			}
		}
		else
		{
			if(Timer > 0)
			{
				Timer -= Time.deltaTime;
			}
			else
			{
				C.a -= Time.deltaTime;
				sprite.color = C;
				if(C.a <= 0)
				{
					Application.LoadLevel(1);
				}
			}
		}
	}
}
