/*
 * Registers itself in GH.helper and copies the assigned sprite as a child used as a fade overlay.
 * Each Update steps the overlay's alpha toward 1 or 0 until it finishes. NextLevel reverses the
 * fade and, once it is done, loads scene GH.level. The bubble particles it creates are also
 * updated here.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameHelper : MonoBehaviour {

	public bool InFead;
	public bool Done;
	public tk2dSprite sprite;

	public GameObject sprites;
	public List<PartikleEffect> m_partikle;
	public GameObject bubble;
	public Color C;

	public bool NewLevel = false;
	public float FeadInTime=0.5f; 
	public float FeadOutTime=0.5f; 

	void Awake(){
		GH.helper = this;
		C = Color.white;
		sprites = (GameObject)Instantiate(sprite.gameObject);
		sprites.transform.parent = transform;
		sprite = sprites.GetComponent<tk2dSprite>();
		sprites.transform.localPosition = new Vector3(0,0,1);
		m_partikle = new List<PartikleEffect>();
		// These are steps per frame, not per second: at 0.01, a fade from 0 to 1 takes 100 frames.
		FeadInTime = 0.01f;
		FeadOutTime =0.02f;
	}

	// Update is called once per frame
	void Update () {
		if(Done==false){
			if(InFead)C.a+=FeadInTime;	
			else C.a-=FeadOutTime;	
			if(C.a>=1)
			{
				Done=true;
				C.a=1;
			}if(C.a<=0)
			{
				Done=true;
				C.a=0;
			}
			sprite.color=C;
		}

		if(NewLevel==true && Done == true){
			Application.LoadLevel (GH.level);
		}

		for(int a =0;a<m_partikle.Count;a++)
			m_partikle[a].Update();
	}

	public void NextLevel(int add){
		// NextLevel toggles the direction rather than setting it. With add 0 it reloads the
		// current level, as the R key in Player does.
		InFead=!InFead;
		Done = false;
		NewLevel = true;
		GH.level += add;
	}

	public void CreateBubble(Vector3 pos,float Up)
	{
		m_partikle.Add(new PartikleEffect());
		m_partikle[m_partikle.Count-1].Run(((GameObject)Instantiate(bubble,pos,Quaternion.identity)).GetComponent<tk2dSprite>(),Up);
	}

	public void CreateBubbleSmal(Vector3 pos)
	{
		pos.x += Random.Range(-400,400);
		pos.y += Random.Range(-400,400);
		m_partikle.Add(new PartikleEffect());
		m_partikle[m_partikle.Count-1].Run(((GameObject)Instantiate(bubble,pos,Quaternion.identity)).GetComponent<tk2dSprite>(),Random.Range(0.5f,2f));
		m_partikle[m_partikle.Count-1].size(0.05f,0.1f);
	}

	public void FeadOut(){
		InFead=!InFead;
		Done = false;
	}
}
