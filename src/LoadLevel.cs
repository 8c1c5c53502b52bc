/*
 * Runs one play session over a list of level prefabs and publishes shared references through the
 * static WorldHelper. Awake registers this object and creates the coin and restart lists. Create
 * instantiates the current level and clears those lists first, so only objects registered after
 * that through RestartObject.Run and the coin list are reset by Restart. Update counts throws and
 * opens the restart prompt when throws run out. It also finishes the slide to the next level that
 * NewLevel starts, and completes the switch to the menu once the fade from GoToMeny ends. Win
 * scores a finished level and stores progress in PlayerPrefs.
 */
using UnityEngine;


/// <summary>
/// Static fields shared between scripts; LoadLevel.Awake fills LoadLevel, PartikleHandler, Coins
/// and restart, and fills playEffect when it is empty.
/// </summary>
public static class WorldHelper
{
	public static LoadLevel LoadLevel;
	public static GameObject PartikleHandler ;
	public static Char Player;
	public static System.Collections.Generic.List<RestartObject> restart;
	public static bool GamePaused,WantToUnpause;
	public static KSkaka kskaka;
	public static System.Collections.Generic.List<CointScript> Coins;
	public static int CoinsTaken;
	public static SoundEffectPlayer playEffect;
	public static bool Hemligt;
	public static Texts texter;
	
	
	public static int OldDimonds, OldScore;
	public static PowerUpGameM PowerMeny;
	
	/// <summary>
	/// Works only after LoadLevel.Awake has stored the instance in WorldHelper.LoadLevel.
	/// </summary>
	public static void AddCoin()
	{
		LoadLevel.GuiHandler.addCoin();
	}
}


public class LoadLevel : MonoBehaviour {
	
	public int BackgroundInUse = 1;
	public int WorldList;
	public int RestartCost = 10;
	/// <summary>
	/// Create overwrites this with the instance's LevelInfo.Throwsleft, and Update compares it
	/// against Throws.
	/// </summary>
	public int Throwsleft = 5;
	public int UsePower = -1;
	
	/// <summary>
	/// Points taken off in Win for each throw after the first.
	/// </summary>
	public int CostThrow = 200;
	
	
	public CointScript CoinObj;
	public GameObject goal;
	
	public LevelInfo LevelToLoad;
	public LevelInfo LevelInScene;
	/// <summary>
	/// Outgoing level instance kept while it plays "MoveOut". It is destroyed when the next level
	/// finishes sliding in, or during the menu transition.
	/// </summary>
	private LevelInfo OldLevelSlide;
	
	public Char PlayerObj;
	public tk2dCamera cam;
	private Vector2 m_screenRes;
	public GameObject SideBox;
	public MusikPlayer musikPlayer;
	public int Dimonds;
	public int LevelNr;
	public LevelList levels;
	
	public System.Collections.Generic.List<LevelInfo> HemligaBanor;
	public LevelInfo PlaySceneLevel;
	public GUIHandler GuiHandler;
	public WinScreen winScreen;
	private int i;
	public Kfead fead;
	public SoundEffectPlayer SFP;
	
	public System.Collections.Generic.List<LoggTiles> Tiles;
	
	public System.Collections.Generic.List<BackGrounds> BackGround;
	/// <summary>
	/// Starts at -1, which never equals a valid background index, so SettBackGround performs its
	/// switch.
	/// </summary>
	private int PrevBackGround = -1;
	public int Throws;
	public int TotalScore;
	public TimeHandler TimeAttack;
	
	private SettMa sm;
	/// <summary>
	/// Set by NewLevel and consumed once during the slide in Update, where it restarts every
	/// registered coin.
	/// </summary>
	private bool CheckCointRemoval;
	/// <summary>
	/// Invoked with 0 at the end of every Restart when a handler is attached.
	/// </summary>
	public System.Action<int> RestartCall;
	
	public UpperDiamants throwCounter;
	
	public AdMobPluginDemoScript adMob;
	
	public bool RunLevelList;
	public int Current;
	
	private string[] TempinfoArray;
	
	public bool DebugNusik;
	
	
	
	public void SettSound(SoundEffectPlayer sfp,MusikPlayer MusikPlayers)
	{
		SFP = sfp;
		musikPlayer = MusikPlayers;
	}
	
	
	private float temp;
	
	public bool YesToRestart;
	private int buttonIndex;
	private bool Fail;
	private bool GoToMenyState;
	private bool Winning;
	public int TempScore;
	/// <summary>
	/// Resets throws, score and LevelNr. WorldHelper.Coins and restart are recreated here, so
	/// anything registered before this object's Awake is dropped.
	/// </summary>
	void Awake()
	{
		if(DebugNusik)
		{
			Application.targetFrameRate = 30;
		}
		
		sm = GetComponent<SettMa>();
		
		
		
		// An effect player already registered in WorldHelper is kept; SFP fills the slot only when
		// it is empty.
		if(!WorldHelper.playEffect)
		{
			WorldHelper.playEffect = SFP;
		}
		
		WorldHelper.LoadLevel = this;
		
		
		
		WorldHelper.Coins = new System.Collections.Generic.List<CointScript>();
		LevelNr = 0;
		
		WorldHelper.PartikleHandler = gameObject;
		WorldHelper.restart = new System.Collections.Generic.List<RestartObject>();
		
		Throws = 0;
		
		TotalScore = 0;
	}
	
	/// <summary>
	/// The RunLevelList path reaches StartGame through SettLevel(0, levels, Current). The
	/// PlaySceneLevel path starts the level already placed in the scene.
	/// </summary>
	void Start()
	{
		if(RunLevelList)
		{   
			SettLevel(0,levels,Current);
			
			GH.PowerInUse = UsePower;
			WorldHelper.PowerMeny.UsePowerSimple(GH.PowerInUse);
		}
		
		
		
		
		if(PlaySceneLevel)
		{
			GH.PowerInUse = UsePower;
			WorldHelper.PowerMeny.UsePowerSimple(GH.PowerInUse);
			
			StartGame();
		}
	}
	
	/// <summary>
	/// Clears MoveLeft so that Create takes its Restart branch instead of playing "LevelIn". The
	/// music name is built from the list's background, so BackGroundUse 2 plays "World2".
	/// </summary>
	public void StartGame()
	{
		Fail = false;
		winScreen.End();
		MoveLeft = false;
		KHelper.CalcScreen(cam);
		
		
		Create();
		fead.BeginFead(-2,0,1);
		
		
		musikPlayer.PlaySong("World"+levels.BackGroundUse,"Musik",MusikPlayerState.CrossFeed,true);
	}
	
	void ScreenSide()
	{
		SideBox.SetActive(true);
		GuiHandler.SettGUI(false,m_screenRes);
	}
	
	/// <summary>
	/// Swaps the x and y of m_screenRes before passing it on, so (1024,768) becomes (768,1024).
	/// Each call swaps the stored value again.
	/// </summary>
	void ScreenUp()
	{
		temp = m_screenRes.x;
		m_screenRes.x = m_screenRes.y;
		m_screenRes.y = temp;
		SideBox.SetActive(false);
		GuiHandler.SettGUI(true,m_screenRes);
	}
	
	/// <summary>
	/// Works in two phases. While YesToRestart is false it polls the prompt: 1 spends one heart and
	/// starts a fade out, 2 resumes and reopens the win screen if the level was won, 3 goes to the
	/// menu. Once YesToRestart is set it waits for the fade to finish, fades back in and calls
	/// Restart, which clears YesToRestart.
	/// </summary>
	private void CheckRestart()
	{
		
		
		if(YesToRestart)
		{
			if(fead.FeadUpdate())
			{
				fead.BeginFead(-4,0,1);
				Restart();  
				
				Restarting = false;
			}
		}
		else
		{
			buttonIndex = GuiHandler.RestartButtonPressed();
			if(buttonIndex == 1)
			{
				
				// When LoseHarts(1) returns false nothing changes and the prompt stays open.
				if(GH.centerScore.LoseHarts(1))
				{
					YesToRestart = true;
					
					Debug.Log("Level_"+LevelNr+"_"+Current+"_Restart");
					FlurryAgent.Instance.logEvent("Level_"+LevelNr+"_"+Current+"_Restart");
					
					fead.BeginFead(2,1,0);
					GuiHandler.RestartSign.SetActive(false);
					GuiHandler.RestartEndSign.SetActive(false);
					GuiHandler.line.PlayAnimation(false);
					Debug.Log("Restart");
				}
			}
			if(buttonIndex == 2)
			{
				Restarting = false;
				WorldHelper.GamePaused = false;
				
				GuiHandler.RestartSign.SetActive(false);
				GuiHandler.RestartEndSign.SetActive(false);
				GuiHandler.line.PlayAnimation(false);
				
				if(Winning)
				{
					winScreen.ActiveWinScreen = true;
				}
			}
			
			if(buttonIndex == 3)
			{
				GuiHandler.RestartEndSign.SetActive(false);
				Restarting = false;
				GoToMeny();
			}
		}
	}
	
	/// <summary>
	/// Runs in this order: timer, throw counter, failure check, restart prompt, menu transition,
	/// slide completion, camera, R key. The restart prompt returns early, so the steps after it are
	/// skipped while it is open.
	/// </summary>
	void Update()
	{
		
		TimeAttack.FasterUpdate();
		
		if(!PlayerObj.DragPlayer.Holding)
		{
			// The counter freezes while the player is being dragged.
			throwCounter.CurrentInt = Throwsleft - Throws;
		}
		
		// Fails when Throws exceeds Throwsleft by exactly one, for example Throwsleft 5 and Throws
		// 6. The Fail flag keeps the log and StartRestart(1) to one call until Restart or
		// StartGame clears it.
		if(Throwsleft - Throws == -1 )
		{
			
			if(!Fail)
			{
				Debug.Log("Level_"+LevelNr+"_"+Current+"_Fail_Restart_"+Dimonds);
				FlurryAgent.Instance.logEvent("Level_"+LevelNr+"_"+Current+"_Fail_Restart_"+Dimonds);
				StartRestart(1);
			}
			Fail = true;
		}
		
		if(Restarting)
		{
			CheckRestart();
			return;
		}
		
		// FeadUpdate is evaluated every frame because it comes first in the condition. When the
		// menu fade has ended, the code shows startMeny and destroys this object if startMeny
		// exists; otherwise it focuses MenyScreen with the session results. Both branches then
		// deactivate this object and destroy the level instances.
		if(fead.FeadUpdate() && GoToMenyState)
		{
			GoToMenyState = false;
			
			if(startMeny)
			{
				startMeny.gameObject.SetActive(true);
				startMeny.GameToMeny();
				Destroy(gameObject);
			}
			else
			{
				MenyScreen.gameObject.SetActive(true);
			
				MenyScreen.Focus(m_levelDone,Record,
					winScreen.TotalScore,
					winScreen.TotalDaimonds);
			}
			gameObject.SetActive(false);
			
			Destroy(LevelInScene.gameObject);
			if(OldLevelSlide != null)
			{
				Destroy(OldLevelSlide.gameObject);
			}
			
		}
		
		
		// Waits until the new instance stops animating. It then snaps the level to the origin,
		// places the player on the start marker, restarts, and destroys the outgoing level.
		if(MoveLeft)
		{
			
			if(CheckCointRemoval)
			{
				CheckCointRemoval = false;
				
				for(i = 0;i<WorldHelper.Coins.Count;i++)
				{
					WorldHelper.Coins[i].Restart(LevelInScene.UseTimer);
				}
			}
			
			if(!LevelInScene.animation.isPlaying)
			{
				MoveLeft = false;
				LevelInScene.transform.position = Vector3.zero;
				PlayerObj.transform.position = LevelInScene.GetComponentInChildren<PlayerStartPos>().transform.position;
				Restart();
				Destroy(OldLevelSlide.gameObject);
				GuiHandler.OkPress = true;
			}
		}
		
		
		// The camera follows only before a win, and only on levels with a nonzero MoveX or MoveY
		// extent.
		if(!Winning)
		{
			if(LevelInScene.MoveX != 0 || LevelInScene.MoveY != 0)
			{
				sm.CheckCam();
			}
		}
		
		if(Input.GetKeyDown(KeyCode.R))
		{
			NewLevel();
		}
	}
	
	/// <summary>
	/// The Winning guard makes repeated calls do nothing until Restart or SettLevel clears it, or
	/// NewLevel moves on. The player is parked 1000 units to the left. A level finished with zero
	/// diamonds counts as a failure and opens the restart prompt.
	/// </summary>
	public void Win()
	{
		if(!Winning)
		{
			Winning = true;
			
			PlayerObj.transform.position = Vector3.left * 1000;
			
			
			if(Dimonds <= 0)
			{
				Debug.Log("Level_"+LevelNr+"_"+Current+"_Fail_"+Dimonds);
				FlurryAgent.Instance.logEvent("Level_"+LevelNr+"_"+Current+"_Fail_"+Dimonds);
				StartRestart(1);
			}
			else
			{
				// Stores the next level index if there is one. When the list is finished, both
				// progress keys are set to -1.
				if(levels.Levels.Count > LevelNr + 1)
				{
					PlayerPrefs.SetInt("CurrentLevelMap",LevelNr + 1);
				}
				else
				{
					PlayerPrefs.SetInt("CurrentPlayedLevel",-1);
					PlayerPrefs.SetInt("CurrentLevelMap",-1);
				}
				PlayerPrefs.Save();
				
				
				TimeAttack.StopTimer();
				
				SFP.PlayEffect("Win",1);
				musikPlayer.FeadToVolume("Musik",0.4f,10);
				// For example, Throws 3 and CostThrow 200 give 2000 - 2*200 = 1600. A negative
				// total is clamped to 0.
				TempScore = 2000-((Throws - 1)*CostThrow);
				TotalScore += TempScore;
				if(TotalScore < 0)
				{
					TotalScore = 0;
				}
				// Per-level best uses a key such as "BestScoreL3 7", built from LevelNr, a space,
				// then LevelScoreId.
				if(TotalScore > PlayerPrefs.GetInt("BestScoreL"+LevelNr+" "+levels.LevelScoreId,0))
				{
					PlayerPrefs.SetInt("BestScoreL"+LevelNr+" "+levels.LevelScoreId,TotalScore);
				}
				// These session totals are subtracted again by Restart if a won level is replayed,
				// so they are not counted twice.
				winScreen.TotalScore += TotalScore;
				winScreen.TotalDaimonds += Dimonds;
				
				PlayerPrefs.SetInt("CurrentPlayedLevelDaimonds",winScreen.TotalDaimonds);
				PlayerPrefs.SetInt("CurrentLevelMapScore",winScreen.TotalScore);
				
				
				winScreen.PlayWinScreen(LevelNr,
					TotalScore,
					Dimonds,
					LevelNr + 1 >= levels.Levels.Count );
				Debug.Log("Level_"+LevelNr+"_"+Current+"_Done_"+Dimonds);
				FlurryAgent.Instance.logEvent("Level_"+LevelNr+"_"+Current+"_Done_"+Dimonds);
				GuiHandler.CantPause = true;
				
			}
		}
		
	}
	
	private bool m_levelDone = false;
	
	private bool Record;
	private bool MoveLeft;
	private bool Restarting;
	private int RestartType;
	public MapScript MenyScreen;
	public StartMeny startMeny;
	public ShowHelp helpShow;
	
	
	/// <summary>
	/// A hidden-level run returns straight to the menu. Otherwise it ends every registered object
	/// and advances LevelNr. Past the last level it checks for a list record, clears progress and
	/// goes to the menu; otherwise it starts the slide to the next level.
	/// </summary>
	public void NewLevel()
	{
		m_levelDone = false;
		
		// LevelToLoad still refers to the level just finished here, because Create replaces it
		// later.
		if(LevelToLoad.UseTimer)
		{
			TimeAttack.RemoveTime();
		}
		
		CheckCointRemoval = true;
		
		m_levelDone = false;
		
		if(WorldHelper.Hemligt)
		{
			GoToMeny();
		}
		else
		{
			for(i = 0;i<WorldHelper.restart.Count;i++)
			{
				WorldHelper.restart[i].End();
			}
			
			LevelNr ++;
			
			GuiHandler.OkPress = false;
			GuiHandler.CantPause = false;
			if(LevelNr >= levels.Levels.Count)
			{
				
				Debug.Log("lololsss");
				m_levelDone = true;
				
				// The record for the whole list uses "BestScoreL"+LevelScoreId, which has no space
				// and no level number.
				if(winScreen.TotalScore > PlayerPrefs.GetInt("BestScoreL"+levels.LevelScoreId,0))
				{
					Record = true;
					PlayerPrefs.SetInt("BestScoreL"+levels.LevelScoreId,winScreen.TotalScore);
				}
				else
				{
					Record = false;
				}
				PlayerPrefs.SetInt("CurrentPlayedLevel",-1);
				PlayerPrefs.SetInt("CurrentLevelMap",-1);
				PlayerPrefs.SetInt("PowerUpInUsage",-1);
				
				GoToMeny();
			}
			else
			{
				
				PlayerObj.transform.position += Vector3.left * 1000;
				// MoveLeft is set before Create, so Create plays "LevelIn" and leaves Restart to
				// the end of the slide in Update.
				MoveLeft = true;
				winScreen.Hide();
				if(OldLevelSlide)
				{
					Destroy( OldLevelSlide.gameObject );
				}
				
				OldLevelSlide = LevelInScene;
				OldLevelSlide.animation.Play("MoveOut");
				
				Create();	
				
				Winning = false;
				musikPlayer.FeadToVolume("Musik",0.5f,2);
				
				
				Throws = 0;
				
				
				
				WorldHelper.Player.GetComponent<DragPlayer>().enabled = true;
				
			}
		}
	}
	
	/// <summary>
	/// Clears both registries before instantiating, so Restart only reaches objects of the new
	/// instance. Hidden levels index HemligaBanor at LevelNr+9, so LevelNr 0 loads entry 9.
	/// </summary>
	private void Create()
	{
		m_levelDone = false;
		
		Debug.Log("Level_"+LevelNr+"_"+Current+"_Started");
		FlurryAgent.Instance.logEvent("Level_"+LevelNr+"_"+Current+"_Started");
		
		
		WorldHelper.Coins.Clear();
		WorldHelper.restart.Clear();
		if(!PlaySceneLevel)
		{
			if(WorldHelper.Hemligt)
			{
				LevelToLoad = HemligaBanor[LevelNr+9];
			}
			else
			{
				LevelToLoad = levels.Levels[LevelNr];
			}
			LevelInScene = ((GameObject)Instantiate(LevelToLoad.gameObject,Vector3.zero,Quaternion.identity)).GetComponent<LevelInfo>();
			
			if(MoveLeft)
			{
				LevelInScene.animation.Play("LevelIn");
			}
			else
			{
				Restart();
			}
		}
		else
		{
			KHelper.CalcScreen(cam);
			LevelInScene = LevelToLoad = PlaySceneLevel;
			
			
			PlayerObj.transform.position = LevelInScene.GetComponentInChildren<PlayerStartPos>().transform.position;
			PlayerObj.Restart();
			Restart();
		}
		
		// Reads "a-b-c" stored under the level number, defaulting to "0-0-0". For example,
		// "12-3-1500" gives OldDimonds 12 and OldScore 1500.
		TempinfoArray = PlayerPrefs.GetString(""+LevelNr,"0-0-0").Split('-');
		WorldHelper.OldDimonds = int.Parse(TempinfoArray[0]);
		WorldHelper.OldScore = int.Parse(TempinfoArray[2]);
		
		sm.Sett(LevelInScene);
		
		BackgroundInUse = levels.BackGroundUse;
		
		
		SettBackGround();
		
		
		if(LevelInScene.Side)
		{
			ScreenSide();
		}
		else
		{
			ScreenUp();
		}
		
		Throwsleft = LevelInScene.Throwsleft;
	}
	
	/// <summary>
	/// Deactivates every background and its optional Trees, then activates the entry at
	/// BackgroundInUse, which must be a valid index.
	/// </summary>
	private void SettBackGround()
	{
		if(PrevBackGround != BackgroundInUse)
		{
			for(int a = 0;a < BackGround.Count;a+=1)
			{
				BackGround[a].BackGround.SetActive(false);
				
				if(BackGround[a].Trees != null)
				{
					BackGround[a].Trees.SetActive(false);
				}
			}
			
			BackGround[BackgroundInUse].BackGround.SetActive(true);
			
			if(BackGround[BackgroundInUse].Trees != null)
			{
				BackGround[BackgroundInUse].Trees.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Types 0, 1 and 2 each show a different sign, and type 1 also calls PlayerObj.EndRestart.
	/// Every type pauses the game and sets Restarting, so Update hands control to CheckRestart.
	/// </summary>
	public void StartRestart(int type)
	{
		
		if(type == 0)
		{
			GuiHandler.RestartSign.SetActive(true);
		}
		if(type == 1)
		{
			GuiHandler.RestartEndSign.SetActive(true);
			
			PlayerObj.EndRestart();
		}
		if(type == 2)
		{
			GuiHandler.RestartEndOfThrowsSign.SetActive(true);
		}
		
		
		GuiHandler.line.PlayAnimation(true);
		WorldHelper.GamePaused = true;
		Restarting = true;
	}
	
	/// <summary>
	/// Puts the player on the instance's PlayerStartPos, resets every registered object and coin,
	/// and zeroes the run counters. Timer levels start paused. It finally reapplies GH.PowerInUse.
	/// </summary>
	public void Restart()
	{
		m_levelDone = false;
		Fail = false;
		YesToRestart = false;
		WorldHelper.GamePaused = false;
		
		winScreen.Hide();
		
		GuiHandler.Restart(LevelToLoad.UseTimer);
		PlayerObj.transform.position = LevelInScene.GetComponentInChildren<PlayerStartPos>().transform.position;
		PlayerObj.Restart();
		
		
		for(i = 0;i<WorldHelper.restart.Count;i++)
		{
			WorldHelper.restart[i].Restart();
		}
		
		
		for(i = 0;i<WorldHelper.Coins.Count;i++)
		{
			WorldHelper.Coins[i].Restart(LevelInScene.UseTimer);
		}
		
		WorldHelper.CoinsTaken = 0;
		
		// This must run before Winning, TotalScore and Dimonds are cleared below, because the
		// subtraction uses their won values.
		if(Winning)
		{
			winScreen.TotalScore -= TotalScore;
			winScreen.TotalDaimonds -= Dimonds;
		
			PlayerPrefs.SetInt("CurrentPlayedLevelDaimonds",winScreen.TotalDaimonds);
			PlayerPrefs.SetInt("CurrentLevelMapScore",winScreen.TotalScore);
		}
		
		Winning = false;
		
		musikPlayer.FeadToVolume("Musik",0.5f,2);
		
		Dimonds = 0;
		Throws = 0;
		TotalScore = 0;
		TimeAttack.Restart(LevelToLoad);
		if(LevelInScene.UseTimer)
		{
			WorldHelper.GamePaused = true;
		}
		
		if(RestartCall != null)
		{
			RestartCall(0);
		}
		WorldHelper.PowerMeny.UsePowerSimple(GH.PowerInUse);
	}
	
	/// <summary>
	/// Entry point for a run. Level 0 starts the session totals at zero, while a later level
	/// resumes them from PlayerPrefs.
	/// </summary>
	public void SettLevel(int nr,LevelList playLevel,int startNr)
	{
		PlayerPrefs.SetInt("PowerUpInUsage",GH.PowerInUse);
		
		LevelNr = nr;
		levels = playLevel;
		Current = startNr;
		
		
		GuiHandler.OkPress = true;
		if(nr != 0)
		{
			winScreen.TotalScore = PlayerPrefs.GetInt("CurrentLevelMapScore",0);
			winScreen.TotalDaimonds = PlayerPrefs.GetInt("CurrentPlayedLevelDaimonds",0);
		}
		else
		{
			winScreen.TotalScore = 0;
			winScreen.TotalDaimonds = 0;
		}
		Winning = false;
		
		
		
		StartGame();
	}
	
	/// <summary>
	/// Starts the fade out and sets GoToMenyState, so Update finishes the switch once the fade
	/// ends. The win screen is pushed 1000 units along each axis.
	/// </summary>
	public void GoToMeny()
	{
		fead.BeginFead(2,1,0);
		
		WorldHelper.PowerMeny.End();
		winScreen.transform.position += Vector3.one * 1000;
		
		GoToMenyState = true;
		
		musikPlayer.PlaySong("Meny","Musik",MusikPlayerState.CrossFeed,true);
		musikPlayer.FeadToVolume("Musik",0.5f,10);
		
		helpShow.Show();
		
		adMob.Show();
		
		
		
	}
	
	/// <summary>
	/// Returns a random sprite id from the current background's list. The integer Random.Range
	/// excludes its upper bound, so every index is reachable, and an empty list makes the indexing
	/// throw.
	/// </summary>
	public int GetTile(bool Middle)
	{
		if(Middle)
			return Tiles[BackgroundInUse].MiddleTiles[Random.Range(0,Tiles[BackgroundInUse].MiddleTiles.Count)];
		else
			return Tiles[BackgroundInUse].EndTiles[Random.Range(0,Tiles[BackgroundInUse].EndTiles.Count)];
	}
	
	
}

[System.Serializable]
public class LoggTiles
{
	public System.Collections.Generic.List<int> MiddleTiles;
	public System.Collections.Generic.List<int> EndTiles;
}

/// <summary>
/// Trees may be null; SettBackGround checks it before use.
/// </summary>
[System.Serializable]
public class BackGrounds
{
	public GameObject BackGround;
	public GameObject Trees;
}
