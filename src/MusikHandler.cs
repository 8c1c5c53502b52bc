/*
 * Keeps one music player across scenes, and any later copy destroys itself. When GH.level changes
 * to a value in levelSwitch, the next clip starts on whichever of the two sources has just become
 * active. That source fades in by one volume unit per second while the other fades out and stops,
 * giving a crossfade.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusikHandler : MonoBehaviour {
	public List<AudioClip> Clips;
	public List<int> levelSwitch;
	public AudioSource audioS;
	private int PrevLevel;
	private int Counter = 0;
	private bool One = false, Two = true;
	private bool Byt= false;

	// Use this for initialization
	void Start () {
		if(GH.mHandler)
		{
			Destroy(gameObject);
			return;
		}
		GH.mHandler = this;
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(PrevLevel != GH.level)
		{
			Byt = false;
			PrevLevel = GH.level;
			for(int a=0;a<levelSwitch.Count;a++){
				if(PrevLevel == levelSwitch[a]){
					Byt=true;
					break;
				}
			}
			if(Byt==false)return;
			One = !One;
			Two = !Two;
			if(One==true){audio.clip = Clips[Counter];audio.Play();}
			if(Two==true){audioS.clip=Clips[Counter];audioS.Play();}
			// The counter wraps, so the clips cycle in list order.
			Counter = (Counter + 1) % Clips.Count;
		}

		if(One == true)
		{
			if(audio.volume <= 1)
				audio.volume += Time.deltaTime;
		}else if(audio.volume > 0f)
		{
			audio.volume -= Time.deltaTime;
			if(audio.volume <= 0f)
				audio.Stop();
		}
		if(Two == true)
		{
			if(audioS.volume <= 1)
				audioS.volume += Time.deltaTime;
		}else if(audioS.volume > 0.0f)
		{
			audioS.volume -= Time.deltaTime;
			if(audioS.volume <= 0f)
				audioS.Stop();
		}
	}
}
