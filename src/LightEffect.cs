/*
 * Grows the sprite's scale at a random rate between Speed.x and Speed.y until x passes Max, then
 * shrinks it until x reaches Min. A new rate is drawn at each turn.
 */
using UnityEngine;

public class LightEffect : MonoBehaviour {

	public float Min;
	public float Max;
	public Vector2 Speed;
	bool next	= false;
	private tk2dSprite sprite;
	private float m_speed;

	// Use this for initialization
	void Start () {
		m_speed = Random.Range(Speed.x ,Speed.y);
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(next == false){
			sprite.scale += Vector3.one * m_speed * Time.deltaTime;
			if(sprite.scale.x > Max)
			{
				next = true;
				m_speed = Random.Range(Speed.x ,Speed.y);
			}
		}else{
			sprite.scale -= Vector3.one * m_speed * Time.deltaTime;
			if(sprite.scale.x <= Min)
			{
				next = false;
				m_speed = Random.Range(Speed.x ,Speed.y);
			}
		}
	}
}
