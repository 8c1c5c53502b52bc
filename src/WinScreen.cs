/*
 * Runs the end-of-level screen. PlayWinScreen saves the best diamonds and score, unlocks the next
 * level, chooses the last-level or normal buttons, starts the first TotalGems gems and begins a
 * score count-up. Update then grows the gems once Timer runs out and counts CurrentScore toward
 * TargetScore while bending the audio pitch. Near the target it picks a well-done text and win
 * sound from the score. It also polls the buttons to load the next level, go to the menu or
 * restart. Several loops share the field i.
 */
using UnityEngine;
using System.Collections.Generic;

//Basically contains done scorestuff
//um if i remeber corretky,..
public class WinScreen : MonoBehaviour 
{
	//Vars
	public List<Gem>		Gems;
	public tk2dTextMesh		ScoreText;
	public int				Test;
	public tk2dTextMesh		WellDoneText; //the win Text
	public tk2dSprite		backGround;
	private int				TargetScore;//Mmm shit inneds no explination
	private int				CurrentScore;
	/// <summary>
	/// Delay before the gems grow. PlayWinScreen sets it to half the length of the Animation's
	/// default clip, and Update counts it down.
	/// </summary>
	public float			Timer;
	public bool				ActiveWinScreen;
	private int				i;
	public GameObject		Kedja;
	public GameObject		Kedja2;
	public List<Button>		buttons;
	public Transform		CamOff;
	private bool			idle;
	private bool Done;
	public PulseKnapp		knapppulse;
	public int				TotalScore;
	public int				TotalDaimonds;
	public tk2dTextMesh		NextButton;
	public tk2dTextMesh		NextMenuButton;
	public tk2dTextMesh		MenuButton;

	/// <summary>
	/// ButtonPressed fills this: 0 is Next, 1 is Menu and 2 is Restart.
	/// </summary>
	private int				ButtonIndex;

	private float			CalcScoreStuff; //shit for the Dama counting

	private bool			PlayWinSound; //should be used to play it when score is counting

	public float ScaleSettOFfSomthing;

	//Default Staring  Stuff
	void Start () 
	{
		Done = true;
	}

	//Plays Animation to hide it
	public void Hide()
	{
		// Acts only while idle, so a repeated call, or a call before PlayWinScreen, does nothing.
		if (idle)
		{
		animation.Play("WinUp");
		knapppulse.End(); //Remove some animation
		idle = false;
		}
	}

	public void End()
	{
		idle = false;
		transform.position += Vector3.one * 1000;
	}

	void Update () 
	{
		if (ActiveWinScreen)
		{
			// While idle, IdleWin starts whenever no clip is playing, so it follows WinWin and
			// then repeats.
			if (idle)
			if (!animation.isPlaying)
			{
				animation.Play("IdleWin"); //Idle
			}
			if (ButtonPressed(out ButtonIndex))
			{
				if (ButtonIndex == 0)//Next
				{
					WorldHelper.LoadLevel.NewLevel();
					WorldHelper.playEffect.PlayEffect("Button");
					ActiveWinScreen = false;
				}
				// On the last level, index 1 is ignored and only 0 and 2 act.
				if (!m_last)
				if (ButtonIndex == 1)//Meny
				{
					WorldHelper.LoadLevel.GoToMeny();
					WorldHelper.playEffect.PlayEffect("Button");
					ActiveWinScreen = false;
				}
				if (ButtonIndex == 2)//Restart
				{
					WorldHelper.LoadLevel.StartRestart(0);// :o
					WorldHelper.playEffect.PlayEffect("Button");
					ActiveWinScreen = false;
				}
			}

			if (Timer <= 0)
			{
				for (i = 0; i < Gems.Count; i++)
				{
					Gems[i].Update();
				}
			}
			else
			{
				Timer -= Time.deltaTime;
			}

			if (!Done)
			{
				//nASTY THIng
				if (KHelper.Dist(CurrentScore, TargetScore) > 100 )
				{
					// Lerp closes about 5×deltaTime of the gap, then MoveTowards adds up to 1634
					// points per second, and each int cast truncates. For example, from 0 toward
					// 5000 at deltaTime 0.02, Lerp gives 500 and MoveTowards gives 532. Counting
					// stops once the gap is 100 or less.
					CurrentScore = (int)Mathf.Lerp(CurrentScore, TargetScore, Time.deltaTime * 5);

					CurrentScore = (int)Mathf.MoveTowards(CurrentScore, TargetScore, Time.deltaTime * 1634);

					// The ratio goes from 0 to 1 as the count rises, so the pitch falls from 1.4
					// toward 0.6.
					tempScore = (float)CurrentScore / (float)TargetScore;
					audio.pitch = 1.4f - 0.8f * tempScore;
					
				}
				else
				{
					Done = true;
					audio.Stop();
					CurrentScore = TargetScore;



					WellDoneTexts = Languish.SprakList.texts[4].texts;

					// Turns the score into a text index. It takes score/5000 times the text count,
					// adds an int from -2 to 1, then clamps it to the list. For example, 2500
					// points with 6 texts gives 3, which becomes 1 to 4.
					CalcScoreStuff = CurrentScore / 5000.0f;

					CalcScoreStuff = CalcScoreStuff * WellDoneTexts.Count;
					CalcScoreStuff += Random.Range(-2,2);
					if (CalcScoreStuff < 0)
					{
						CalcScoreStuff = 0;
					}

					if (CalcScoreStuff > WellDoneTexts.Count - 1)
					{
						CalcScoreStuff = WellDoneTexts.Count - 1;
					}

					WellDoneText.text = WellDoneTexts[(int)CalcScoreStuff];

					// With no gems, the first text and sound variant 0 are used whatever the
					// score.
					if (GemsTotali == 0)
					{
						WellDoneText.text = WellDoneTexts[0];
						WorldHelper.playEffect.PlayEffect("Winsound", 0);
					}
					else
					{
						WorldHelper.playEffect.PlayEffect("Winsound", (int)CalcScoreStuff);
					}


					// summer is 0 for texts of six characters or fewer and negative for longer
					// ones. With a factor of 0.05, a 10-character text gets scale 0.8.
					summer = 6 - WellDoneText.text.Length;

					if (summer > 0)
						summer = 0;

					WellDoneText.scale = Vector3.one + Vector3.one * ScaleSettOFfSomthing * summer;
					WellDoneText.Commit();
					
					WellDoneText.gameObject.SetActive(true);
					WorldHelper.LoadLevel.SFP.PlayEffect("Win" + WorldHelper.LoadLevel.BackgroundInUse,0.5f);
				}

				// Updated every frame until Done, including the frame that snaps to TargetScore.
				ScoreText.text = " " + CurrentScore; //Score should be total of each gem
				ScoreText.Commit();
			}

		}
	}

	//just checkes witch button you paushed a
	//Bassicly just what you think
	private bool ButtonPressed(out int buttonIndex)
	{
		// Each button grows while the mouse is held over it and shrinks otherwise. A release over
		// a button returns its index straight away, so the earliest one in the list wins. CamOff's
		// position is added to the mouse point.
		buttonIndex = 0;
		for (i = 0; i < buttons.Count; i++)
		{
			if (Input.GetMouseButton(0))
			{
				if (buttons[i].CheckButton(KHelper.GetMousePos(Input.mousePosition) + CamOff.position))
				{
				buttons[i].HoldEffect(true, false);
				}
				else
				{
				buttons[i].HoldEffect(false, false);
				}
			}

			if (Input.GetMouseButtonUp(0))
			{
			if (buttons[i].CheckButton(KHelper.GetMousePos(Input.mousePosition)+ CamOff.position))
			{	
				buttonIndex = i;
				return true;
			}
			}
		}

		return false;
	}

	//Bassicly  Checks If thingos Are bigger tha thhwte reesdy soorse
	//also Call unlockNextl evel
	private void CheckScore(int lvl, int score, int totalgems)
	{
		//allways put your highscore in your playerprefs
		if (WorldHelper.OldDimonds < totalgems) 
		{
			// Keeps the larger of the stored and new values. The pref is then written under the
			// level number as "diamonds-1-score".
			WorldHelper.OldDimonds = totalgems;
		}

		if (WorldHelper.OldScore < score)
		{
			WorldHelper.OldScore = score;
		}

		//always save YOUR GOLD
		PlayerPrefs.SetString(""+lvl, ""+WorldHelper.OldDimonds+"-1-" + WorldHelper.OldScore);
		// When WorldHelper.Hemligt is set, the next level is not unlocked.
		if (!WorldHelper.Hemligt)
		UnlockNextLevel(lvl); //Call
	}

	//basicly unlocked nexy levels aka enables them for choosing
	private void UnlockNextLevel(int currentLevel)
	{
		// Level 8 has no next level. The next entry is reset to "0-1-0" only while its middle
		// field is "0", so saved results stay; a missing entry reads as "0-0-0".
		if (currentLevel != 8)
		{

			TempinfoArray = PlayerPrefs.GetString(""+(currentLevel+1), "0-0-0").Split('-');
			if (TempinfoArray[1] == "0")
			PlayerPrefs.SetString(""+(currentLevel+1), "0-1-0");
		}
	}

	//triggered from walker to start wind animations and gems
	public void PlayWinScreen(int level, float Score, int TotalGems, bool last)
	{
		// Runs first, so best values are saved before the screen animates. Score is truncated to
		// int.
		CheckScore(level, (int)Score, TotalGems);

		m_last = last;

		if (last)
		{
			NextMenuButton.gameObject.SetActive(true);
			NextButton.gameObject.SetActive(false);
			MenuButton.gameObject.SetActive(false);
		}
		else
		{
			MenuButton.gameObject.SetActive(true);
			NextButton.gameObject.SetActive(true);
			NextMenuButton.gameObject.SetActive(false);
		}


		// Hides every gem, then restarts only the first TotalGems.
		for (i = 0; i < Gems.Count; i++)
		{
			Gems[i].SettRender(false); //Resetting
		}
		for (i = 0; i < TotalGems; i++)
		{
			Gems[i].Run(); //Enabling used Ones
		}

		GemsTotali = TotalGems;
		
		ActiveWinScreen = true;
		TargetScore = (int)Score;
		CurrentScore = 0;
		animation.Play("WinWin");
		WellDoneText.gameObject.SetActive(false);
		backGround.renderer.enabled = true;
		Timer = animation.clip.length*0.5f;
		ScoreText.renderer.enabled = true;
		Kedja.SetActive(true);
		audio.Play();
		audio.pitch = 1.1f;
		Kedja2.SetActive(true);
		// Clearing Done starts the count-up in Update.
		Done = false;
		idle = true;
		knapppulse.RunPulse();
	}

	private int summer;

	public List<string> WellDoneTexts; //Booo

	private float tempScore;
	private string[] TempinfoArray;

	private int GemsTotali;

	private bool m_last;

}


//Basicly the gems
[System.Serializable]
public class Gem 
{
	public tk2dSprite Img;
	public tk2dSprite Img2;	
	public float TargetScale;
	public float StartScale;

	public bool Active;
	public float Speed;

	private bool OverMinusScale;
	private bool PlaySound;
	public Gem()
	{}

	/// <summary>
	/// Resets the scale to StartScale. The sprites show at once only when StartScale is not
	/// negative; a negative start stays hidden until Update grows it past zero.
	/// </summary>
	public void Run()
	{
		Img.renderer.enabled = false;
		Img2.renderer.enabled = false;
		Img.scale = Vector3.one * StartScale;
		Active = true;
		if (StartScale >= 0)
		{
			Img.renderer.enabled = true;
			Img2.renderer.enabled = true;
		}
		PlaySound = false;
	}
	public void SettRender(bool value)
	{
		Img.renderer.enabled = value;
		Img2.renderer.enabled = value;
	}

	//Pretty sure this one should be explanied
	public void Update()
	{
		// Grows by Speed per second until TargetScale.
		if (Img.scale.x < TargetScale)
		{
			if (Img.scale.x < 0)
			{
				OverMinusScale = true;
			}
			Img.scale += Vector3.one * Time.deltaTime * Speed;
			if (OverMinusScale)
			{
				if (Img.scale.x >= 0)
				{
					Img.renderer.enabled = true;
					Img2.renderer.enabled = true;
				}
			}
			if (!PlaySound)
			{
				// The coin sound plays once, within 0.1×Speed of the target, about a tenth of a
				// second before growth stops.
				if (Img.scale.x >= TargetScale-0.1f*Speed)
				{
					PlaySound = true;
					WorldHelper.LoadLevel.SFP.PlayEffect("Coin", 1);
				}
			}
		}

	}
}
