/*
 * Destroys its own GameObject on the first frame the sibling EventTriggerd reports Triggerd.
 */
using UnityEngine;

public class Remove : MonoBehaviour {
	
	private EventTriggerd m_checkEvent;

	// Use this for initialization
	void Start () {
		m_checkEvent = GetComponent<EventTriggerd>();
	}
	
	// Update is called once per frame
	void Update () {
		if(m_checkEvent.Triggerd) {
			Destroy(gameObject);
		}
	}
}
