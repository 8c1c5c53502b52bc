/*
 * Spins the object about z at RotationSpeed degrees per second on every frame its EventTriggerd
 * reports Triggerd.
 */
using UnityEngine;

public class startRotate : MonoBehaviour {
	
	public float RotationSpeed;
	private EventTriggerd m_checkEvent;

	// Use this for initialization
	void Start () {
		m_checkEvent = GetComponent<EventTriggerd>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(m_checkEvent.Triggerd) {
			transform.Rotate(Vector3.forward * RotationSpeed * Time.deltaTime);
		}
		
	}
}
