/*
 * Lifts the object 10 units once, on the first frame its EventTriggerd reports Triggerd;
 * MoveUpSheck blocks repeats.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {
	
	public bool MoveUpSheck;
	private EventTriggerd m_checkEvent;

	// Use this for initialization
	void Start () {
		m_checkEvent = GetComponent<EventTriggerd>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!MoveUpSheck) {
			if(m_checkEvent.Triggerd) {
				transform.position += Vector3.up * 10;
				MoveUpSheck = true;
			}
		}
	}
}
