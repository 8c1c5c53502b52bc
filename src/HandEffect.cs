/*
 * Pulses the sprite's alpha between PulseRange.x and PulseRange.y at PulseStrange per second while
 * active, reversing the sign at each bound. Turning the pulse off resets alpha to the upper bound.
 * A nonzero RandomSpeed.y picks a random rate at start.
 */
using UnityEngine;

public class HandEffect : MonoBehaviour {

	private tk2dSprite sprite;
	private Color C;
	public bool PulseActive = false;
	public  Vector2 PulseRange;
	public  float PulseStrange;
	public Vector2 RandomSpeed;

	// Use this for initialization
	void Start () {
		C = Color.white;
		C.a = PulseRange.y;
		sprite = GetComponent<tk2dSprite>();
		sprite.color = C;
		if(RandomSpeed.y != 0){
			PulseStrange = Random.Range(RandomSpeed.x,RandomSpeed.y);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PulseActive){
			C.a += PulseStrange*Time.deltaTime;
			if(PulseStrange > 0 && C.a > PulseRange.y)
				PulseStrange = -PulseStrange;
			if(PulseStrange < 0 && C.a < PulseRange.x)
				PulseStrange = -PulseStrange;
			sprite.color = C;
		}
	}

	public void Pulse(bool value){
		PulseActive = value;
		if(!value)
		{
			C.a = PulseRange.y;
			sprite.color = C;
		}
	}
}
