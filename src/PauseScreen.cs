/*
 * Shows and hides the in-game pause panel and handles its buttons. PauseGame(true) plays "WinWin",
 * sets the shared WorldHelper.GamePaused flag and starts polling the buttons each frame. Any
 * request to resume goes through WorldHelper.WantToUnpause. Update answers it by playing "WinUp"
 * and clears GamePaused only after that clip has stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseScreen : MonoBehaviour {
	bool PauseActive;

	public List<Button> buttons;
	int ButtonIndex;



	public Transform CamOff;

	bool Done;
	public DimondScore score;

	void Start() {
		WorldHelper.GamePaused = false;
		Done = false;
	}

	void Update() {
		if(PauseActive) {
			if(WorldHelper.WantToUnpause) {
				this.animation.Play("WinUp");
				WorldHelper.WantToUnpause = false;
				Done = true;
			}
			else if(Done && !this.animation.isPlaying) {

				// The pause ends here, one or more frames after the request, so play stays frozen
				// while the panel animates away.
				WorldHelper.GamePaused = false;
				Done = false;
				PauseActive = false;
			}
			// Index 0 resumes, 1 goes to the menu and 2 restarts. Each one raises WantToUnpause,
			// so the panel closes on the next frame.
			if(ButtonPressed(out ButtonIndex)) {
				if(ButtonIndex == 0) {
					WorldHelper.WantToUnpause = true;

				}
				if(ButtonIndex == 1) {
					WorldHelper.LoadLevel.GoToMeny();
					WorldHelper.WantToUnpause = true;
					WorldHelper.playEffect.PlayEffect("Button");
					
				}

				if(ButtonIndex == 2) {
					WorldHelper.LoadLevel.StartRestart(0);
					WorldHelper.WantToUnpause = true;
					WorldHelper.playEffect.PlayEffect("Button");
				}
			}
		}
	}

	public void PauseGame(bool value) {
		if(value) {
			if(!PauseActive) {
				this.animation.Play("WinWin");
				WorldHelper.LoadLevel.SFP.PlayEffect("Win", 1);
				PauseActive = true;
				Done = false;
				WorldHelper.GamePaused = true;
				// A stored score of zero or less hides the score display.
				if(WorldHelper.OldScore <= 0)
					score.gameObject.SetActive(false);
			}
		}
		else {

			WorldHelper.WantToUnpause = true;
		}
	}

	public void Hide() {
		if(PauseActive) {
			this.animation.Play("WinUp");
			Done = true;
		}
	}

	void UnlockNextLevel(int currentLevel) {

		if(currentLevel != 8) {
			// Records are dash-separated strings keyed by level number. If the next level's middle
			// field is "0", it is rewritten as "0-1-0".
			string[] TempinfoArray = PlayerPrefs.GetString((currentLevel+1)+"", "0-0-0").Split('-');
			if(TempinfoArray[1] == "0") {
				PlayerPrefs.SetString((currentLevel+1)+"", "0-1-0");
			}
		}
		
	}

	bool ButtonPressed(out int buttonIndex) {
		buttonIndex = 0;
		// While the mouse is held, every button is highlighted or cleared. On release the first
		// button under the pointer wins.
		for (int i = 0; i < buttons.Count; i++) {
			if(Input.GetMouseButton(0)) {
				if(buttons[i].CheckButton(KHelper.GetMousePos( Input.mousePosition ) + CamOff.position))
					buttons[i].HoldEffect(true);
				else
					buttons[i].HoldEffect(false);
			}
			if(Input.GetMouseButtonUp(0)) {
				if(buttons[i].CheckButton(KHelper.GetMousePos( Input.mousePosition ) + CamOff.position)) {
					buttonIndex = i;
					return true;
				}
			}
		}

		return false;
	}

}
