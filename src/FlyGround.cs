using UnityEngine;

public class FlyGround : MonoBehaviour {
	private Char C;
	private Vector3 temp;
	public float Value1 = 0.1f;
	public float Value2 = 2500;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	void OnTriggerStay(Collider c)
	{
		if(c.rigidbody.isKinematic == true)
			return;

		temp = c.rigidbody.velocity;
		if(temp.y<0.0f)
			temp.y+= -temp.y*Value1;

		temp.y+= Value2 * Time.deltaTime;
		c.rigidbody.velocity = temp;
		





	}
}
