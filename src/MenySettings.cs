/*
 * Sound settings screen under the start menu. Begin plays GoToSettings forward and shows the
 * stored setting. Run must be called by the owner each frame and handles the sound toggle and the
 * back button. Back plays the same clip backwards from its end, resets the menu buttons and
 * returns StartMeny to state 0.
 */
using UnityEngine;

public class MenySettings : MonoBehaviour {

	public StartMeny StartMeny;
	
	public tk2dTextMesh text;
	
	public int Ljudpa;
	
	public Button SoundButton;
	public Button BackButton;
	
	private Vector3 mousePos;
	// Use this for initialization
	void Start () {
		
	}
	
	public void Begin()
	{
		StartMeny.BigMeny.animation["GoToSettings"].speed = 1.0f;
		StartMeny.BigMeny.animation.CrossFade("GoToSettings");
		// In Ljud, 0 means sound on and 1 means off, and a missing key reads as on. Begin only
		// sets the label here, not the volume.
		Ljudpa = PlayerPrefs.GetInt("Ljud", 0);
		if(Ljudpa == 0)
		{
			text.text = "on";
		}else{
			text.text = "off";
		}
		text.Commit();
		
	}
	
	public void Run () {
		
		if(Input.GetMouseButtonUp(0))
		{
			mousePos = KHelper.GetMousePos(Input.mousePosition);
			if(SoundButton.CheckButton(mousePos))
			{
				// The click plays after the toggle, so turning sound off silences its own click.
				OnOff();
				WorldHelper.playEffect.PlayEffect("Button");
			}
			
			if(BackButton.CheckButton(mousePos))
			{
				StartMeny.BigMeny.animation.CrossFade("GoToSettings");
				StartMeny.BigMeny.animation["GoToSettings"].speed = -1.0f;
				StartMeny.BigMeny.animation["GoToSettings"].time = StartMeny.BigMeny.animation["GoToSettings"].length;
				StartMeny.ResetButtons();
				StartMeny.State = 0;
				WorldHelper.playEffect.PlayEffect("Button");
			}
		}
	}
	
	
	/// <summary>
	/// Flips the flag, sets AudioListener.volume to 0 or 1 to match, updates the label, and saves
	/// the flag so Begin shows it next time.
	/// </summary>
	void OnOff()
	{
		if(Ljudpa == 0)
		{
			Ljudpa = 1;
			text.text = "off";
			AudioListener.volume = 0;
		}else{
			text.text = "on";
			AudioListener.volume = 1;
			Ljudpa = 0;
		}
		
		PlayerPrefs.SetInt("Ljud", Ljudpa);
		text.Commit();
	}
}
