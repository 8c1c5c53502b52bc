using UnityEngine;

public class StartIlde : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!animation.isPlaying) {
			animation.CrossFade("Idle");
		}

				
	}
}
