/*
 * After Run, drifts the leaf along a randomized direction at a speed that starts at 50 and falls
 * by 75 per second. Meanwhile it rises 45 units per second and spins at a random rate.
 */
using UnityEngine;

public class LeafEffect : MonoBehaviour {
	Vector3 dire;
	float Speed;
	bool Running;
	float RotationSpeed;

	// Use this for initialization
	void Start () {
	
	}

	public void Run(Vector3 dir){
		dire = dir*0.001f;
		dire.x += Random.Range(-1f,1f);
		dire.y += Random.Range(-1f,1f);
		RotationSpeed = Random.Range(-25,25);
		Speed = 50;
		Running=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Running==true){
			transform.position += dire*Speed*Time.deltaTime;
			if(Speed>0)Speed-=Time.deltaTime*75;
			transform.position += Vector3.up * Time.deltaTime * 45;
			transform.Rotate(RotationSpeed*Vector3.forward*Time.deltaTime);
		}
	}
}
