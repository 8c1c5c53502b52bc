/*
 * Secret-level counterpart of PickLevel. It uses the same PlayerPrefs records and the same
 * WorldLevel * 9 + index keys, and it launches levels through the same fade and
 * StartMeny.GameScene path. Every level here defaults to locked. Unlock opens one level and saves
 * it. Run has no back handling, and RunLevel sets WorldHelper.Hemligt so that leaving a game
 * returns to the secret screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickLevelSecrate : MonoBehaviour {

	public List<LevelButtonInfo>levelbuttonInfo;

	public int WorldLevel = -1;
	
	public StartMeny startMeny;
	
	public List<GameObject>		Worlds;
	public List<CalcStoneScore>	WorldsScore;

	
	public Kfead				feadin;

	public Button				BackButton;

	string[]					TempinfoArray;
	int							PressLevel;
	public bool					Pressed;

	public void Begin() {
		Begin(WorldLevel);
	}
	public void Begin(int worldLevel) {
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

		// Unlike PickLevel, level 0 also defaults to "0-0-0".
		TempinfoArray = PlayerPrefs.GetString((WorldLevel * 9 + nr) + "", "0-0-0").Split('-');
		
		levelbuttonInfo[nr].Sett(int.Parse(TempinfoArray[0]), int.Parse(TempinfoArray[1]));
	}

	public void Unlock(int levelNr) {
		// Acting only on locked buttons means repeat calls neither replay the coin sound nor
		// rewrite the record.
		if(levelbuttonInfo[levelNr].LockOn) {
			levelbuttonInfo[levelNr].Sett(0,1);
			WorldHelper.playEffect.PlayEffect("Coin");
			// The stored string matches what Sett(0,1) just displayed, so the next Begin shows the
			// same state.
			PlayerPrefs.SetString((WorldLevel * 9 + levelNr) + "", "0-1-0");
		}
	}

	public void Run() {

		if(Pressed) {
			if(feadin.FeadUpdate()) {
				Pressed = false;
				startMeny.GameScene(WorldLevel * 9 + PressLevel, startMeny.Game.levels);
			}
		}

		if(!Pressed && Input.GetMouseButtonUp(0)) {

			if(ButtonPressed(out ButtonIndexo)) {
				RunLevel(ButtonIndexo);
				WorldHelper.playEffect.PlayEffect("Button");
				
			}
		}
	}
	int ButtonIndexo;
	void RunLevel(int lvl) {

		feadin.BeginFead(2, 1, 0);
		PressLevel = lvl;
		Pressed = true;
		// StartMeny.GameToMeny reads this flag to reopen the secret screen in state 4.
		WorldHelper.Hemligt = true;
		
	}

	
	bool ButtonPressed(out int buttonIndex) {
		buttonIndex = 0;
		for (int i = 0; i < levelbuttonInfo.Count; i++) {
			if(!levelbuttonInfo[i].LockOn && levelbuttonInfo[i].button.CheckButton(KHelper.GetMousePos( Input.mousePosition ))) {
				buttonIndex = i;
				levelbuttonInfo[i].PlayEffect();
				return true;
			}
		}
		
		return false;
	}
	
	
	
}
