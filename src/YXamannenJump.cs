/*
 * Plays the object's animation whenever WorldHelper.kskaka.SkakId changes, unless it is already
 * playing; the new id is always recorded.
 */
using UnityEngine;

public class YXamannenJump : MonoBehaviour {
	
	
	private int prevIndex;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(WorldHelper.kskaka.SkakId != prevIndex) {
			if(!animation.isPlaying) {
				animation.Play();
			}
			prevIndex = WorldHelper.kskaka.SkakId;
		}
	}
}
