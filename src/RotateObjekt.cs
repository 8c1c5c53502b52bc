/*
 * Spins the object around its z axis at RoationSpeed degrees per second.
 */
using UnityEngine;

public class RotateObjekt : MonoBehaviour {
	
	public float RoationSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward * RoationSpeed * Time.deltaTime);
	}
}
