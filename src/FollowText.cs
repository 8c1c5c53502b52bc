/*
 * Copies another text mesh's text into this one whenever it differs from the last copied string.
 * Commit runs only on a change, so the mesh is rebuilt once per new string.
 */
using UnityEngine;

public class FollowText : MonoBehaviour {

	public tk2dTextMesh textToFollow;
	private string PrevText;
	
	private tk2dTextMesh text;
	// Use this for initialization
	void Start () {
		PrevText = string.Empty;
		text = GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if(textToFollow.text != PrevText)
		{
			PrevText = textToFollow.text;
			text.text = PrevText;
			text.Commit();
		}
	}
}
