/*
 * Makes a physics object that stays hidden until the level restarts, then returns to its recorded
 * local position and rotation with zeroed motion. While the game is paused it freezes the
 * rigidbody and stores its velocities, restoring them on resume so the motion continues where it
 * stopped.
 */
using UnityEngine;

public class FallaObject : RestartObject {
	
	private Vector3 StartPos;
	private Quaternion StartRotation;
	
	void Awake () {
		Run();
		StartRotation = transform.rotation;
		StartPos = transform.localPosition;
		// It starts inactive, and only Restart shows it.
		gameObject.SetActive(false);
	}
	
	
	// Update is called once per frame
	void Update () {
		if(WorldHelper.GamePaused) {
			if(!GamePaused) {
				RotationForce = rigidbody.angularVelocity;
				SpeedForce = rigidbody.velocity ;
				rigidbody.isKinematic = true;
				GamePaused = true;
			}
		} else if(GamePaused) {
			rigidbody.isKinematic = false;
			rigidbody.velocity = SpeedForce;
			rigidbody.angularVelocity = RotationForce;
			GamePaused = false;
		}
	}
	
	private bool GamePaused;
	private Vector3 RotationForce;
	private Vector3 SpeedForce;
	
	public Vector3 rigd;
	
	public override void Restart ()
	{
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		RotationForce = Vector3.zero;
		SpeedForce = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.rotation = StartRotation;
		transform.localPosition = StartPos;
		gameObject.SetActive(true);
		base.Restart();
	}
	
	public override void End ()
	{
		gameObject.SetActive(false);
		base.End();
	}
		
	
}
