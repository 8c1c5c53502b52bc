/*
 * Stops the object's animation at start; ShowText sets and commits the text, then plays that
 * animation.
 */
using UnityEngine;

public class AddDaimondShow : MonoBehaviour 
{
	public string Text;
	public bool show;
	public tk2dTextMesh textmesh;

	public Animation anim;

	// Use this for initialization
	void Start () 
	{
		animation.Stop ();
	}

	public void ShowText(string text)
	{
		textmesh.text = text;
		textmesh.Commit ();
		animation.Play ();
	}


}
