using UnityEngine;

public class Randomvext : MonoBehaviour {
	public tk2dSprite texture;
	public Vector3 StartPos;

	// Use this for initialization
	void Start () {
		StartPos = this.transform.position;
		StartPos.y +=transform.localScale.y*0.5f;
		StartPos.z=-55;
		Instantiate(texture.gameObject,StartPos,Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
