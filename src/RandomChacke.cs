/*
 * Alternates shake phases, whose length comes from DurationTimer, with pauses, whose length comes
 * from randomWhayt. During a shake the object jumps by random offsets at intervals drawn from
 * TimmerBeten.
 */
using UnityEngine;

public class RandomChacke : MonoBehaviour {
	public Vector2 RandomSkakX;
	public Vector2 RandomSkakY;
	public Vector2 TimmerBeten;
	float Timer;
	public Vector2 DurationTimer;
	float Duration;
	float WhayTimer;
	public Vector2 randomWhayt;

	// Use this for initialization
	void Start () {
		Timer = Random.Range(TimmerBeten.x,TimmerBeten.y);
		Duration = Random.Range(DurationTimer.x,DurationTimer.y);
	}
	
	// Update is called once per frame
	void Update () {
		if(Duration<=0){
			if(WhayTimer>0)
			{
				WhayTimer-=Time.deltaTime;
				if(WhayTimer<=0){
					Duration = Random.Range(DurationTimer.x,DurationTimer.y);
				}
			}
		}
		else
		{
			if(Timer>0){
				Timer-=Time.deltaTime;
				if(Timer<=0){
					Timer = Random.Range(TimmerBeten.x,TimmerBeten.y);
					// The offsets add up, because each jump starts from the current position and
					// nothing moves the object back.
					transform.position+=Vector3.left*Random.Range(RandomSkakX.x,RandomSkakX.y);
					transform.position+=Vector3.up*Random.Range(RandomSkakY.x,RandomSkakY.y);
				}
			}

			Duration-=Time.deltaTime;
			if(Duration<=0)
			{
				WhayTimer = Random.Range(randomWhayt.x,randomWhayt.y);
			}
		}

	}
}
