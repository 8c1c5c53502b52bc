using UnityEngine;

public class RandomBubble : MonoBehaviour {

	public float Timer=0;

	// Use this for initialization
	void Start () {
		Timer = 0.1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Timer>0){
			Timer -= Time.deltaTime;
			if(Timer <= 0){
				GH.helper.CreateBubbleSmal(transform.position);
				Timer = 0.05f;
			}
		}
	}
}
