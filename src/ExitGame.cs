/*
 * Exit prompt with Yes and No buttons. Run places it at a fixed local position and sets Active.
 * Upda is not a Unity message, so an owner must call it each frame. A released click on Yes loads
 * scene index 2, and No moves the prompt 1000 units up.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	public StartMeny meny;
	public bool Active;
	
	
	public Button Yes;
	public Button No;
	
	private Vector3 mousePos;
	
	private Vector3 StartPos;
	// Use this for initialization
	void Start () {
		StartPos = new Vector3(485, 268, 95);
	}
	
	public void Upda () {
	
		if(Input.GetMouseButtonUp(0))
		{
			mousePos = KHelper.GetMousePos(Input.mousePosition);
			if(Yes.CheckButton(mousePos))
			{
				Application.LoadLevel(2);
			}
			else if(No.CheckButton(mousePos))
			{
				transform.localPosition += Vector3.up * 1000;				
				Active = false;
			}
		}
	}
	
	public void Run()
	{
		Active = true;
		transform.localPosition = StartPos;
	}
}
