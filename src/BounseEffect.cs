/*
 * Plays throw, catch and bounce sounds and fades a floating sound. PlayFloating only sets a
 * target, and Update moves the floating volume toward MoveTo times minus at one unit per second.
 */
using UnityEngine;
using System.Collections.Generic;

public class BounseEffect : MonoBehaviour {

	public List<AudioClip> m_clips;
	public AudioSource Floating;
	public AudioSource Catsh;
	public AudioSource Throw;
	public float MoveTo;
	public float minus;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Floating.volume = Mathf.MoveTowards(Floating.volume,MoveTo*minus,Time.deltaTime);

	}

	public void PlayThrow()
	{
		Throw.Play();
	}
	public void  PlayFloating(float Value)
	{
		if(Value<0.0f)
			Value=-Value;

		if(Value>0.0f)

		{
			// Scales the magnitude to a volume: 100 gives 0.5, -50 gives 0.25, and 200 or more
			// clamps to 1.
			Value/=200.0f;
			if(Value>1.0f)
				Value = 1.0f;
		}
		
		MoveTo = Value;

	}
	public void  playCatch(float Value)
	{

		if(Value<0.0f)
			Value=-Value;

		if(Value>0.0f)

		{
			Value/=200.0f;
			if(Value>1.0f)
				Value = 1.0f;
		}
		
		Catsh.volume = Value;
		Catsh.Play();



	}
	public void PlayBounce(){
		audio.clip = m_clips[ Random.Range(0,m_clips.Count)];

		audio.Play();
	}



}
