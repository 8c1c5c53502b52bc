/*
 * Pushes colliders staying in its trigger along its forward axis with a force of MaxPower minus
 * their distance from Bottom, scaled by frame time. At MaxPower 100 and a distance of 30, the push
 * is 70 per second.
 */
using UnityEngine;

public class Flekt : MonoBehaviour {
	
	
	public GameObject Bottom;
	public float MaxPower = 100;
	
	private float Dis;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerStay (Collider other) {
		Dis = Vector3.Distance(other.transform.position, Bottom.transform.position);
		Dis = MaxPower - Dis;
		
		if(Dis < 0) {
			return;	
		}
    	other.rigidbody.AddForce(transform.forward * Time.deltaTime * Dis);
	}
	
	
	
}
