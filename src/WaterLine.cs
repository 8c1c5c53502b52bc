using UnityEngine;

public class WaterLine : MonoBehaviour {

	public float WaterEffect;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
