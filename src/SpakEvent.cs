/*
 * Swings the lever Spak and plays the Drag sound on each trigger, and restores the lever's pose on
 * Restart.
 */
using UnityEngine;

public class SpakEvent : EventTriggerd {
	
	public GameObject Spak;
	private Quaternion StartRotation;
	private Vector3 pos;

	// Use this for initialization
	void Start () {
		StartRotation = Spak.transform.rotation;
		pos = Spak.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void GotTriggerd ()
	{
		// RotateAround moves position as well as rotation, and repeated triggers add up, so
		// Restart resets both.
		Spak.transform.RotateAround(transform.position, Vector3.forward,-30);
		WorldHelper.LoadLevel.SFP.PlayEffect("Drag",1);
		base.GotTriggerd ();
	}
	
	public override void Restart ()
	{
		Spak.transform.rotation = StartRotation;
		Spak.transform.position = pos;
		base.Restart ();
	}
	
}
