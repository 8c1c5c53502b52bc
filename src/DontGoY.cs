/*
 * Pins the object's world y to LockYPosition in LateUpdate, after other scripts have moved it,
 * leaving x and z free.
 */
using UnityEngine;

public class DontGoY : MonoBehaviour {

    public float LockYPosition;

    Vector3 tempPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void LateUpdate()
    {
        tempPos = transform.position;
        tempPos.y = LockYPosition;

        transform.position = tempPos;
    }
}
