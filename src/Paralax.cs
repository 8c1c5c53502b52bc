using UnityEngine;

public class Paralax : MonoBehaviour {

	public GameObject ParalaxObject;
	public Vector3 StartPos;
	private Vector3 m_StartPos;
	public float Value;
	public bool Calc;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Calc==true)
		{
			m_StartPos = transform.position;
			StartPos = ParalaxObject.transform.position;
			Calc=false;
		}
		transform.position = m_StartPos - (StartPos - ParalaxObject.transform.position)*Value;
	}
}
