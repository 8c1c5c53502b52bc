/*
 * Root of the menu scene. Awake publishes the sound player through WorldHelper. Start fades in,
 * starts the menu music and applies the saved mute setting. Update runs a state machine on State:
 * 0 is the main buttons, 1 world selection, 2 PickLevel, 3 settings and 4 the secret screen. Each
 * sub-screen's Run is called only while the menu is active. An open exit dialog blocks everything
 * else. GameScene creates a LoadLevel copy and deactivates this object, and GameToMeny brings the
 * player back to the level list they came from.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartMeny : MonoBehaviour {

	public MusikPlayer			musik;
	public SoundEffectPlayer	effect;
	

	public List<Button>			buttons;
	public GameObject			BigMeny;

	public WorldSelection		world;
	public PickLevel			pickLevel;
	public MenySettings			settings;
	public List<TextGoIn>		ShowButtonsText;

	public Button				exitbutton;
	public tk2dSprite			ExitButton;
	public tk2dSprite			ReturnButton;

	public  ExitGame			Quit;
	public bool					ExitMeny;

	public Hemligt				hemlig;

	bool						PauseSound;

	CountDown					timer;
	float						SoundSkyltTimer;
	Vector3						MousePos;

	public int					State;
	bool						Done;

	bool						m_MenyActive;
	public bool					FeadOut;
	public Kfead				feadObject;

	
	int							Countstuff;



	bool						Begin;


	void Awake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;
		WorldHelper.playEffect = effect;
	}

	void Start() {
		musik.PlaySong("Meny","Musik", MusikPlayerState.FeadInNew);
		KHelper.CalcScreen(GetComponent<tk2dCamera>());
		
		Done = true;
		m_MenyActive = true;
		// A saved "Ljud" value of 1 mutes all audio.
		if(PlayerPrefs.GetInt("Ljud", 0) == 1)
			AudioListener.volume = 0;

		timer = new CountDown();
		timer.Start(0.25f);
		Countstuff = 0;

		feadObject.BeginFead( -2, 0,1);
		SoundSkyltTimer = 0.2f;
	}
	

	void Update() {
		// The chime plays once, about 0.2 s after Start. After that the timer stays negative and
		// is never decremented again.
		if(SoundSkyltTimer > 0) {
			SoundSkyltTimer-=Time.deltaTime;
			if(SoundSkyltTimer < 0)
				effect.PlayEffect("Win", 0.5f);
		}
		if(!Begin && feadObject.FeadUpdate()) {
			Begin = true;
		}
		// While the exit dialog is up, only it updates. The button-text reveal and the states
		// wait.
		if(ExitMeny) {
			Quit.Upda();
			if(!Quit.Active) {
				ExitMeny = false;
			}
			return;
		}
		// The three button texts appear 0.25 s apart. The timer is restarted only while fewer than
		// three have run.
		if(timer.Count()) {

			ShowButtonsText[Countstuff].Run();
			Countstuff++;

			if(Countstuff != 3) {
				timer.Start(0.25f);

			}
		}
		// While the fade-in runs, states are not updated. The frame the fade ends, the menu turns
		// active and returns before handling input.
		if(FeadOut && feadObject.FeadUpdate()) {
			FeadOut = false;
			m_MenyActive = true;
			return;
		
		}

		if(!m_MenyActive)
			return;
		
		if(State == 0) {
			CheckStartMenyButtons();
		}
		else if(State == 1) {
			world.Run();
		}
		else if(State == 2) {
			pickLevel.Run();
		}
		else if(State == 3) {
			settings.Run();
		}
		else if(State == 4) {
			hemlig.Run();

		}
	}
	public void CheckStartMenyButtons() {
		// Done is cleared once a main button opens a sub-screen. Main buttons then stay dead until
		// ResetButtons sets Done again.
		if(!Done)
			return;
		if(Input.GetMouseButton(0)) {
			MousePos = KHelper.GetMousePos( Input.mousePosition );
			
			if(exitbutton.CheckButton(MousePos))
				ExitButton.GetComponent<ButtonEffect>().PlayEffect();



			
		}

		if(Input.GetKeyDown(KeyCode.Escape)) {
			ExitMeny = true;
			ExitButton.GetComponent<ButtonEffect>().PlayEffect();
			Quit.Run();

		}

		if(Input.GetMouseButtonUp(0)) {
			
			MousePos = KHelper.GetMousePos( Input.mousePosition );
			
			// The exit button responds on release only while BigMeny is not animating.
			if(!BigMeny.animation.isPlaying && exitbutton.CheckButton(MousePos)) {
				ExitMeny = true;
				ExitButton.GetComponent<ButtonEffect>().PlayEffect();
				Quit.Run();


			}
			// A hit swaps the exit icon for the return icon and moves to the state chosen in
			// RunAnimation.
			for (int i = 0; i < buttons.Count; i++) {
				if(buttons[i].CheckButton(MousePos)) {
					effect.PlayEffect("Button");
					Done = false;
					DoneWhitFace = true;
					RunAnimation(i);
					ExitButton.renderer.enabled = false;
					ReturnButton.renderer.enabled = true;
				}
			}

			
		}
	}
	/// <summary>
	/// Button 0 opens world selection (state 1), 1 opens settings (state 3) and 2 opens the secret
	/// screen (state 4), whose clip is played at four times speed.
	/// </summary>
	private void RunAnimation(int value) {
		Debug.Log(value);
		if(value == 0) {
			BigMeny.animation["PickStoneLevel"].speed = 1;
			BigMeny.animation.CrossFade("PickStoneLevel");
			State = 1;
		}
		if(value == 2) {
			BigMeny.animation["GotoHemligt"].speed = 4;
			BigMeny.animation.CrossFade("GotoHemligt");
			State = 4;
		}
		if(value == 1) {
			settings.Begin();
			State = 3;
		}
	}
	
	public LoadLevel Game;
	
	LoadLevel LoadedGame;
	/// <summary>
	/// The menu object is deactivated after handing over the sound players and a back-reference, so
	/// its Update stops while the level runs.
	/// </summary>
	public void GameScene(int levelNr, LevelList worldLevel) {
		LoadedGame = ((GameObject)Instantiate(Game.gameObject)).GetComponent<LoadLevel>();
		
		LoadedGame.SettSound(effect,musik);
		LoadedGame.startMeny = this;
		LoadedGame.SettLevel(levelNr, worldLevel, 0);
		
		gameObject.SetActive(false);
		
		
	}
	
	
	
	int i;
	
	/// <summary>
	/// Restores the main-menu state: the buttons are reset, the exit icon is shown again and Done
	/// is set.
	/// </summary>
	public void ResetButtons() {
		for (i = 0; i < buttons.Count; i++) {
			buttons[i].Reset();
		}

		ExitButton.renderer.enabled = true;
		ReturnButton.renderer.enabled = false;
		ExitButton.GetComponent<ButtonEffect>().PlayEffect();
		Done = true;
	}
	
	bool DoneWhitFace;
	
	
	public void HideShowMeny(bool show) {
	}
	/// <summary>
	/// Hemligt picks whether the secret list or the normal level list is rebuilt. The fade is
	/// restarted, so input waits until it finishes.
	/// </summary>
	public void GameToMeny() {
		FeadOut = true;
		feadObject.BeginFead(-2,0,1);
		if(WorldHelper.Hemligt) {
			State = 4;
			hemlig.pickLevel.Begin();
		}
		else {
			State = 2;
			pickLevel.Begin();
		}

		KHelper.CalcScreen(GetComponent<tk2dCamera>());
		
		Done = true;
		m_MenyActive = true;
		
		
	}
}
