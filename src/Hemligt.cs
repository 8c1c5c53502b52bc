/*
 * Secret level menu. An owner must call Run every frame. The first call enables the GUI text
 * handler and begins the level picker, and every call forwards to the picker. The back button
 * plays GotoHemligt backwards at four times speed from its end and returns the start menu to state
 * 0. It also clears AddGUIText, so the next visit begins the picker again.
 * The back button is refused while a tapped secret level's fade runs.
 */
using UnityEngine;

public class Hemligt : MonoBehaviour {

	public StartMeny startMeny;
	
	public Button BackButton;
	
	private Vector3 MousePos;
	
	private bool AddGUIText;
	
	private guiTextHandler GUIHandler;
	
	public PickLevelSecrate pickLevel;
	// Use this for initialization
	void Start () {
		GUIHandler = GetComponent<guiTextHandler>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Run()
	{
		if(!AddGUIText)
		{
			GUIHandler.enabled = true;
			AddGUIText = true;
			pickLevel.Begin();
		}
		
		pickLevel.Run();
		
		if(!pickLevel.Pressed && Input.GetMouseButtonUp(0))
		{
			MousePos = KHelper.GetMousePos(Input.mousePosition);
			
			if(BackButton.CheckButton(KHelper.GetMousePos(Input.mousePosition)))
			{
				startMeny.State = 0;
				startMeny.BigMeny.animation.CrossFade( "GotoHemligt" );
				startMeny.BigMeny.animation["GotoHemligt"].speed = -4f;
				startMeny.BigMeny.animation["GotoHemligt"].time = startMeny.BigMeny.animation["GotoHemligt"].length;
				WorldHelper.playEffect.PlayEffect("Button");
				startMeny.ResetButtons();
				GUIHandler.enabled = false;
				AddGUIText = false;
			}
		}
		
		
		
	}
}
