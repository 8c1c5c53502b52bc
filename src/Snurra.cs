/*
 * Spins this rigidbody about the z axis while On and resets its rotation when the level restarts.
 */
using UnityEngine;

public class Snurra : MonoBehaviour {

    public bool On;
    public float RotationSpeed;
    public bool PlayerFealing;
    private Quaternion StartRotation;
	// Use this for initialization
	void Start () {
        rigidbody.centerOfMass = transform.localPosition;
        StartRotation = transform.rotation;
        WorldHelper.LoadLevel.RestartCall += Restart;
	}
    void Restart(int i)
    {
        transform.rotation = StartRotation;
        rigidbody.angularVelocity = Vector3.zero;
    }
    void OnDestroy()
    {
        // Unsubscribing here leaves the level loader no handler pointing at a destroyed object.
        WorldHelper.LoadLevel.RestartCall -= Restart;
    }
	// Update is called once per frame
	void Update () {
        if (!On)
        {
            return;
        }
        // With PlayerFealing, a torque of RotationSpeed times 1000 is added every frame, so the
        // spin builds up; otherwise the angular velocity is set to RotationSpeed each frame.
        // Pausing zeroes it in both cases.
        if (PlayerFealing)
        {
            if (WorldHelper.GamePaused)
            {
                rigidbody.angularVelocity = Vector3.zero;
            }
            else
            {
                rigidbody.AddTorque(Vector3.forward * RotationSpeed*1000);
            }
        }
        else
        {
            if (WorldHelper.GamePaused)
            {
                rigidbody.angularVelocity = Vector3.zero;
            }
            else
            {
                rigidbody.angularVelocity = (Vector3.forward * RotationSpeed);
            }
        }
	}
}
