/*
 * Keeps the player's hearts and diamonds, loading them from PlayerPrefs in Awake and writing
 * changes back, and registers itself in GH.centerScore so other scripts can add to them or spend
 * them. Hearts refill over real time through CheckTime. On the first Update it grants the hearts
 * earned while the game was closed. After that, each frame advances the timer and adds one heart
 * whenever a full interval passes. Whenever one of the bought, earned or spent counters changes,
 * the diamond total is recomputed as their sum, and each counter is saved under its own key.
 */
using UnityEngine;
using System.Collections.Generic; // for using List<>

public class CenterScore : MonoBehaviour {
    /// <summary>
    /// Capped at 10 by GetHarts; LoseHarts refuses any change that would leave it below 0.
    /// </summary>
    int m_Harts;                    // Ammount of hearth to loose
    /// <summary>
    /// Minutes per refilled heart; Update converts it to seconds in TotalTimerNeeded.
    /// </summary>
    public float ChangeTimeSpeed = 1; // Sets timer on hartloss
    public float StaminaGain = 10;
    public float TotalTimerNeeded = 60f;
	public CheckTime timer;
	
	public PowerUp[] PowerUps;
	public int diamanter;
	public UpperDiamants DiamantNr;
	
	public float AddHartTimer;
	public float TempTimerTest;
	
	public int ButtonLayer; // Sets buttonlayer
	
	
	// Test start
	public tk2dTextMesh textsToUse;
	
	public bool First = true;
	private int ShopedDaimonds;
	private int EarnedDaimonds;
	private int CostDaimonds;
	// Test end
	
	
	public int LastLevel;
	
	public int TotalDaimonds;
	
	void Awake () {
		// Daimonds
		// Test start
		if(PlayerPrefs.GetInt("V", 5) != 5)
		{
			// A save without 5 under "V" is wiped once and then stamped, so later launches keep
			// their data.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("V",5);
		}
		// Test end
		
		GH.centerScore = this;
		
		// Daimonds
		// Test start
		EarnedDaimonds = PlayerPrefs.GetInt("EarnDaimonds",EarnedDaimonds);
		ShopedDaimonds = PlayerPrefs.GetInt("ShopDaimonds",ShopedDaimonds);
		CostDaimonds = PlayerPrefs.GetInt("CostDaimonds",CostDaimonds);
		diamanter = ShopedDaimonds + EarnedDaimonds + CostDaimonds;
		// Test end
		
		// Get info
		m_Harts = PlayerPrefs.GetInt("ScoreHarts",10);
		// Retrive PowerUp state
		for(int i = 0; i < PowerUps.Length; ++i)
		{
			// Counter keeps its Inspector value when nothing is saved; with the -1 default a
			// power-up is active only once a 1 has been saved for its index.
			PowerUps[i].Counter = PlayerPrefs.GetInt("PPower " + i,PowerUps[i].Counter);
			PowerUps[i].Actived = 1 == PlayerPrefs.GetInt("PPowerUnlocked " + i, -1);
		}

		First = true;
	}
	
	
	
	void Start () {
		FlurryAgent.Instance.onStartSession("YOUR_FLURRY_API_KEY");
	}
	
	
	void Update () {
		
		ButtonLayer = KHelper.ButtonLayer;
		
		// FirstLoad starts false, so the first frame creates the timer and adds the hearts owed
		// for time away; this also makes sure timer exists before timer.Update below.
		if(!FirstLoad)
		{
			FirstLoad = true;
			timer = new CheckTime();
			GetHarts(timer.Start(ChangeTimeSpeed));
			// Seconds per heart, the unit timer.Update counts in; a ChangeTimeSpeed of 1 gives 60.
			TotalTimerNeeded = ChangeTimeSpeed*60;
		}
		
		if(timer.Update(TotalTimerNeeded))
		{
			GetHarts(1);
		}
		
		// Seconds left until the next heart.
		TempTimerTest = TotalTimerNeeded - timer.Timer;// Test Modd
		
		DiamantNr.CurrentInt = diamanter;
		
		
		// D adds one heart and S removes one, once per key press.
		if(Input.GetKeyDown(KeyCode.D))
		{
			GetHarts(1);
		}
		if(Input.GetKeyDown(KeyCode.S))
		{
			LoseHarts(1);
		}
	}
	
	
	void SaveHarts()
	{
		PlayerPrefs.SetInt("ScoreHarts",m_Harts);
	}
	
	public void GetHarts(int value)
	{
		m_Harts += value;
		// Surplus is dropped: adding 3 to 9 hearts leaves 10.
		if(m_Harts > 10)
			m_Harts = 10;
		SaveHarts();
	}
	
	
	/// <summary>
	/// Check if you had enought of hearths
	/// </summary>
	
	public bool LoseHarts(int value)
	{
		// Subtracts first, then undoes it if the count went negative: with 2 hearts, LoseHarts(3)
		// restores 2, returns false and saves nothing.
		m_Harts -= value;
		if(m_Harts < 0)
		{
			m_Harts += value;
			return false;
		}
		
		SaveHarts();
		
		return true;
	}


	/// <summary>
	/// Same test as LoseHarts, but nothing changes, so a cost can be checked before spending.
	/// </summary>
	public bool CheckHarts(int value)
	{
		if((m_Harts - value) < 0)
		{
			return false;
		}
		return true;
	}




	
	public int Harts
	{
		get {return m_Harts;}
	}
	
	
	
	
	// Save shop purchases
	
	public void Save(int i)
	{
		// i = Power 
		// Counter = ammount
		PlayerPrefs.SetInt("PPower " + i, PowerUps[i].Counter);
	}
	
	
	public AddDaimondShow showDaimonds;
	
	public void BuyDaimonds(int add){
		

		
		// Only these four values are accepted; any other returns with no credit, and 32 is then
		// removed, so 532 credits 500.
		switch(add)
		{
		case 332:
			break;
		case 532:
			break;
		case 832:
			break;
		case 1232:
			break;
			default:
				return;
		}
		add -=32;
		// Test
		FlurryAgent.Instance.logEvent("Daimond_Buy_" + add);
		ShopedDaimonds += add;
			PlayerPrefs.SetString("AdState","no");
		
		showDaimonds.ShowText("+" + add);
		
			UnityEngine.Debug.Log(add + " " + ShopedDaimonds);
		
		
		diamanter = ShopedDaimonds + EarnedDaimonds + CostDaimonds;
		
		PlayerPrefs.SetInt("ShopDaimonds",ShopedDaimonds);
		// Forces the write at once, unlike the other diamond setters.
		PlayerPrefs.Save();
	}
	
	public void EarnDaimonds(int add)
	{
		EarnedDaimonds += add;
		
		showDaimonds.ShowText("+" + add);
	
		diamanter = ShopedDaimonds + EarnedDaimonds + CostDaimonds;
		
		PlayerPrefs.SetInt("EarnDaimonds",EarnedDaimonds);
	}
	
	
	private bool FirstLoad;
	
	/// <summary>
	/// Adds to the spent counter only if the total stays at or above 0: with 50 diamonds, -60 gives
	/// -10 and is refused, while -30 is accepted and leaves 20.
	/// </summary>
	public bool CostaDaimonds(int add)
	{
		if(diamanter + add >= 0)
		{
			
			CostDaimonds += add;
			diamanter = ShopedDaimonds + EarnedDaimonds + CostDaimonds;
			
			PlayerPrefs.SetInt("CostDaimonds",CostDaimonds);
			return true;
		}
		return false;
	}
	private void OnApplicationQuit() {
		FlurryAgent.Instance.onEndSession();
	}
	
}


/// <summary>
/// Counts real time in minutes since 1970 UTC, saving the last moment under "GetMinute" and the
/// unfinished part of an interval under "MinutesLeft".
/// </summary>
public class CheckTime{
	System.DateTime date;
	System.TimeSpan CurrentTimeChange;
	
	double LatestMinute;
	double CurrentMinute;
	float currentTime;
	float m_timer;
	
	int Add = 0;
	
	string TempMinute;
	
	public CheckTime()
	{
		date = new System.DateTime(1970,1,1);
		
	}
	
	
	/// <summary>
	/// Returns the hearts owed since the last save. With hartTimer 1 and 3.5 minutes away, it
	/// returns 3 and keeps 0.5 minutes, which becomes 30 seconds. On a first run GetMinute defaults
	/// to now, so nothing is owed.
	/// </summary>
	public int Start(float hartTimer)
	{
		Add = 0;

		CurrentTimeChange = System.DateTime.UtcNow - date;

		TempMinute = PlayerPrefs.GetString("GetMinute",CurrentTimeChange.TotalMinutes.ToString());
		
		LatestMinute = double.Parse(TempMinute);
		
		m_timer = PlayerPrefs.GetFloat("MinutesLeft",0);
		
		m_timer += (float) (CurrentTimeChange.TotalMinutes - LatestMinute);
		
		
		// Strict > means exactly 2 minutes gives one heart and 60 seconds left, which Update pays
		// out on the next frame.
		while(m_timer > hartTimer)
		{
			m_timer -= hartTimer;
			Add++;
		}

		PlayerPrefs.SetFloat("MinutesLeft",m_timer);
		PlayerPrefs.SetString("GetMinute",CurrentTimeChange.TotalMinutes.ToString());
		
		// From here m_timer counts seconds, the unit Update uses.
		m_timer *=60;
		
		if(m_timer < 0)
		{
			m_timer = 0;
		}
		
		return Add;
	}
	
	public bool Update(float hartTimer)
	{
		// Tidsgrejer
		m_timer += UnityEngine.Time.deltaTime;

		// Keeps the surplus and calls Check, so a restart counts from this heart.
		if(m_timer >= hartTimer)
		{
			m_timer -= hartTimer;
			Check ();
			return true;
		}
		return false;
	}
	
	public void Check()
	{
		CurrentTimeChange = System.DateTime.UtcNow - date;

		LatestMinute = CurrentTimeChange.TotalMinutes;
		
		PlayerPrefs.SetString("GetMinute",LatestMinute.ToString());
		PlayerPrefs.SetFloat("MinutesLeft",0);
	}
	
	public float Timer
	{
		get {return m_timer;}
		set {m_timer = value;}
	}
}
