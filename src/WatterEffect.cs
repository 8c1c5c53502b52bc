using UnityEngine;

public class WatterEffect : MonoBehaviour {

	public float total=0;
	// Use this for initialization
	void Start () {
	if(rigidbody.mass >0)
		total = 200/rigidbody.mass;
	}
	
	// Update is called once per frame
	void Update () {
		if(total>0)
			rigidbody.AddForce(Vector3.up*total*Time.deltaTime*7000*100);
	}
}
