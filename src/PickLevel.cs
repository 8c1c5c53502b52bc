/*
 * Level grid for one normal world, driven frame by frame by StartMeny through Run. Begin shows
 * only the chosen world and its stone score. It fills each level button from PlayerPrefs, where a
 * level's key is WorldLevel * 9 + index; for example, world 1, level 3 gives key "12". Clicking an
 * unlocked level starts a fade. When the fade completes, StartMeny.GameScene loads that level. The
 * back button or Escape reverses the animations and returns StartMeny to state 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickLevel : MonoBehaviour {

	
	public List<LevelButtonInfo> levelbuttonInfo;

	public StartMeny startMeny;
	
	
	public int					WorldLevel;

	public int					WorldNr;

	public List<GameObject>		Worlds;
	public List<CalcStoneScore>	WorldsScore;

	public Kfead				feadin;
	
	
	public Button				BackButton;

	string[]					TempinfoArray;
	int							PressLevel;
	bool						Pressed;

	public void Begin() {
		Begin(WorldLevel);
	}
	public void Begin(int worldLevel) {
		animation["ShowLevels"].speed = 1;
		animation.CrossFade("ShowLevels");
		
		this.WorldLevel = worldLevel;
		for (int i = 0; i < Worlds.Count; i++) {
			if(i != worldLevel) {
				Worlds[i].gameObject.SetActive(false);
			}
			else {
				Worlds[i].gameObject.SetActive(true);
				WorldsScore[i].calc();
			}
		}
		SettScore(0);
		for (int i = 1; i < levelbuttonInfo.Count; i++) {
			SettScore(i);
		}
		
	}
	
	void SettScore(int nr) {
		if(nr == 0) {
			// The first level of each world defaults to "0-1-0", so it shows as open even before
			// any record is saved.
			TempinfoArray = PlayerPrefs.GetString((WorldLevel * 9 + nr) + "", "0-1-0").Split('-');
		}
		else {
			TempinfoArray = PlayerPrefs.GetString((WorldLevel * 9 + nr) + "", "0-0-0").Split('-');
		}
		// Only the first two dash-separated fields are parsed; the third is ignored.
		levelbuttonInfo[nr].Sett(int.Parse(TempinfoArray[0]), int.Parse(TempinfoArray[1]));
	}
	
	void GoBack() {
		startMeny.State = 1;
		startMeny.world.animation.CrossFade("RemoveStones");
		startMeny.world.animation["RemoveStones"].speed = -1;
		// Setting speed to -1 and time to the clip length plays the clip from its end back to its
		// start.
		startMeny.world.animation["RemoveStones"].time = startMeny.world.animation["RemoveStones"].length;
		animation.CrossFade("ShowLevels");
		animation["ShowLevels"].speed = -1;
		animation["ShowLevels"].time = animation["ShowLevels"].length;

		WorldHelper.playEffect.PlayEffect("Button");

	}
	
	
	public void Run() {

		if(Pressed) {
			// The level loads only on the frame the fade reports it has finished.
			if(feadin.FeadUpdate()) {
				Pressed = false;
				startMeny.GameScene(WorldLevel * 9 + PressLevel, startMeny.Game.levels);
			}
		}

		// Input is ignored while Pressed is set, so no second level or back press can happen
		// during the fade.
		if(!Pressed && Input.GetKeyDown(KeyCode.Escape)) {
			GoBack();
		}

		if(!Pressed && Input.GetMouseButtonUp(0)) {

			if(BackButton.CheckButton(KHelper.GetMousePos( Input.mousePosition ))) {
				GoBack();
			}
			
			if(ButtonPressed(out ButtonIndexo)) {
				RunLevel(ButtonIndexo);
				WorldHelper.playEffect.PlayEffect("Button");

			}
		}
	}
	int ButtonIndexo;
	void RunLevel(int lvl) {
		WorldHelper.Hemligt = false;
		// Clearing Hemligt makes StartMeny.GameToMeny return to this screen rather than to the
		// secret list.
		feadin.BeginFead(2, 1, 0);
		PressLevel = lvl;
		Pressed = true;
		
	}

	
	bool ButtonPressed(out int buttonIndex) {
		buttonIndex = 0;
		for (int i = 0; i < levelbuttonInfo.Count; i++) {
			// Locked buttons are skipped, and the first hit ends the search.
			if(!levelbuttonInfo[i].LockOn && levelbuttonInfo[i].button.CheckButton(KHelper.GetMousePos( Input.mousePosition ))) {
				buttonIndex = i;
				levelbuttonInfo[i].PlayEffect();
				return true;
			}
		}
		
		return false;
	}
	
	
	
}
