/*
 * Runs a level's time attack. Restart, given a LevelInfo with UseTimer set, shows the three target
 * times, sets 3 diamonds and a score of 3000, and pauses the game until a click lands within 50
 * units of the player. Each call to FasterUpdate then adds time, shows it in hundredths, and takes
 * away a diamond and 1000 score as each target passes. RemoveTime plays the intro animation
 * backwards.
 */
using UnityEngine;

public class TimeHandler : MonoBehaviour {
	public KSimpleButton	button;
	public Camera			GUICam;
	public GameObject		TimeAttackInfo;
	bool					BeforeStart=false;

	float					Timer=0;
	int						m_timeDCounter; 
	private bool			Showing = false;
	public UpperDiamants	text;
	public bool RunTimer;
	private float[] times;
	private bool RemovingTime=false;
	public GUIHandler gui;

	public UpperDiamants[] timers;

	// Use this for initialization; before SettLevel's Restart when the game wakes for a level
	void Awake () {
		Showing = false;
	}

	public void FasterUpdate(){
	if(Showing==false)return;
	if(RemovingTime == true && text.animation.isPlaying == false)
		{
			text.gameObject.SetActive(false);
			RemovingTime = false;
		}
		if(WorldHelper.GamePaused == false && RunTimer == true)
		{
			Timer +=Time.deltaTime;
			text.CurrentInt = (int)(Timer*100);
			// Checking starts at index 2 and moves down, and stops at -1. At most one target is
			// removed per call.
			if(m_timeDCounter>=0 && times[m_timeDCounter]<Timer)
			{
				gui.RemoveCoin(m_timeDCounter);
				m_timeDCounter--;
				WorldHelper.playEffect.PlayEffect("Coin");
				WorldHelper.LoadLevel.Dimonds--;
				WorldHelper.LoadLevel.TotalScore -= 1000;
			}
		}
		if(BeforeStart==true){
			if(WorldHelper.GamePaused == false)
				WorldHelper.GamePaused = true;
			if(Input.GetMouseButtonDown(0)==true &&
				Vector2.Distance(KHelper.GetMousePos(Input.mousePosition),WorldHelper.Player.transform.position)<50 )
			{
				WorldHelper.GamePaused = false;
				RunTimer = true;
				this.Remove();
			}

		}
	}

	void Remove(){
		TimeAttackInfo.SetActive(false);
		BeforeStart=false;
	}

	public void RemoveTime()
	{
		this.Remove();
		Showing=false;
		RemovingTime = true;
		// Starting at the clip's end with a negative speed plays the intro in reverse.
		text.animation["TimerIn"].time = text.animation["TimerIn"].length;
		text.animation["TimerIn"].speed = -1.3f;
		text.animation.Play();
	}

	public void StopTimer()
	{
		RunTimer = false;
	}
	public void Restart(LevelInfo info)
	{
		if(info.UseTimer == false)return;
		RemovingTime = false;
		// Times are in seconds and are shown in hundredths. For example, 12.5 becomes 1250.
		timers[0].CurrentInt = (int)(info.Times[0]*100);
		timers[1].CurrentInt = (int)(info.Times[1]*100);
		timers[2].CurrentInt = (int)(info.Times[2]*100);
		times = info.Times;
		gui.TimerStart();

		TimeAttackInfo.SetActive(true);
		text.gameObject.SetActive(true);
		// The intro plays only if the timer is not already showing.
		if(Showing==false){
			text.animation["TimerIn"].time = 0f;
			text.animation["TimerIn"].speed = 1.3f;
			text.animation.Play();
		}
		Showing=true;
		RunTimer=false;
		text.CurrentInt = 0;
		BeforeStart=true;
		Timer = 0;
		m_timeDCounter = 2;
		WorldHelper.LoadLevel.Dimonds = 3;
		WorldHelper.LoadLevel.TotalScore = 3000;
	}
}
