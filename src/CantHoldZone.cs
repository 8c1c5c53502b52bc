/*
 * Sets CantHold on the Char component of each collider staying inside this trigger.
 */
using UnityEngine;

public class CantHoldZone : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerStay (Collider other) {
    	other.GetComponent<Char>().CantHold = true;
	}
}
