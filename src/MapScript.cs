/*
 * Runs the level-select map. Start sorts the child level buttons so each array index equals its
 * LevelId, then places the hero at the saved level, sets the pins and offers to resume a saved
 * level. A level is chosen only when the same unlocked button is hit on both press and release,
 * which opens the level info panel. RunLevel starts a fade and Update waits for it before
 * CreateLevel hides the map and hands over to the game scene script. Focus brings the map back
 * after a level, saves progress and walks the hero on, while ToMeny makes Update skip input until
 * a timer and a fade have finished.
 */
using UnityEngine;

public class MapScript : MonoBehaviour {

    public MapLevelButtonInfo[] LevelButtons;
    
    public float SteveMoveSpeed = 50;

    /// <summary>
    /// Shared loop index: CheckLevels sets it so LevelPressed can compare the current button index
    /// with prevPressed.
    /// </summary>
    private int i;

    private MapLevelButtonInfo pressedButton;

    public GameObject SteveImg;

    public MapLevelinfo m_mapLevelInfo;

    private Vector2 m_tempMouseButton;

    private bool m_moveSteve;

    private Vector3 m_moveToPos;

    public LoadLevel GameSceneScript;

    public SoundEffectPlayer SEP;
    public MusikPlayer MP;
    public Camera Cam;

    public Kfead feed;

    public KSimpleButton OpenShop;
    public GameObject Shop;
    public KSimpleButton OpenDaimondShop;
    public GameObject DaimondShopObj;

    /// <summary>
    /// Set by RunLevel; Update then does nothing else until the fade ends and CreateLevel has run.
    /// </summary>
    private bool CreatedLevel = false;
    /// <summary>
    /// True while the map is returning; Update reads no input until ShowTimer runs out and the fade
    /// ends.
    /// </summary>
    private bool ToMeny = false;
    /// <summary>
    /// Highest unlocked level index, saved under "CurrentLevel".
    /// </summary>
    private int CurrentLevel;
    private int StartedLevel = 0;

    private int m_startMap = 0;

    public LevelDoneScreen levelDone;

    public ContinueLevelObj ContinueLevel;

    private bool AddsShowing = false;

    private float ShowTimer = 0f;

    /// <summary>
    /// Filled from the saved "CurrentPlayedLevel" (-1 if none) by CheckOldSaved, and also
    /// overwritten by MoveSteveNewPos with the level the hero walks to.
    /// </summary>
    private int m_preLevel;
    private int m_preMap;

    public AdMobPluginDemoScript adMob;

    public ShowHelp helpShow;

    /// <summary>
    /// Index of the button hit on the last press, reset to -1 on every press.
    /// </summary>
    private int prevPressed;

    private Vector3 normalDir;

    bool test_test = true;

    int Fusk = 200;

    void Awake()
    {
        // 0 keeps the shop button hidden until CheckIntro shows it after a win; any value other
        // than 0 or 1 turns on camera map movement at once.
        GH.IntroFace = PlayerPrefs.GetInt("IntroFace", 0);
        if (GH.IntroFace == 0)
        {
            OpenShop.gameObject.SetActive(false);
        }
        else if (GH.IntroFace != 1)
        {
            Cam.GetComponent<MapMovment>().enabled = true;
        }

        Application.targetFrameRate = 30;

        // Layer 0 is the value QuitOptionHAndler treats as no dialog open.
        KHelper.ButtonLayer = 0;

        if (test_test)
        {
            Chartboost.CBBinding.init();
        }
    }

    void Start()
    {
        MP.PlaySong("Meny", "Musik", MusikPlayerState.FeadInNew, true);
        ToMeny = true;
        feed.BeginFead(3, 0,1.2f);

        LevelButtons = GetComponentsInChildren<MapLevelButtonInfo>();

        // Expects LevelIds 0..n-1 each used once. Example: ids [1,0,2]: at i=0 the id is 1, the id
        // 0 is found at a=1 and the two are swapped, giving [0,1,2]; i=1 and i=2 already match.
        for (int i = 0; i < LevelButtons.Length; i++)
        {
            if (LevelButtons[i].LevelId == i)
                continue;

            pressedButton = LevelButtons[i];

            for (int a = i + 1; a < LevelButtons.Length; a++)
            {
                if (LevelButtons[a].LevelId == i)
                {
                    LevelButtons[i] = LevelButtons[a];
                    LevelButtons[a] = pressedButton;
                }
            }
        }

        

        // pressedButton was only the swap temporary here, so it is cleared and no level counts as
        // chosen.
        pressedButton = null;

        KHelper.CalcScreen(Cam.GetComponent<tk2dCamera>());

        WorldHelper.playEffect = SEP;

        // Must run after the sort, because it indexes LevelButtons by level number.
        SettSteve();

        ContinueLevel.mapScript = this;

        CheckOldSaved(true);

        LevelPins();

        if (test_test)
        {
            Chartboost.CBBinding.cacheInterstitial(null);
        }
    }

    void SettSteve()
    {
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 0);

        // The saved level must be a valid index into LevelButtons.
        normalDir = LevelButtons[CurrentLevel].transform.position;
        normalDir.z = -30;
        SteveImg.transform.position = normalDir;
          

        if (LevelButtons.Length - 1 > CurrentLevel)
        {

            // Facing is the vector from the next marker to the current one, flattened to the map
            // plane, which matches how MoveSteveUpdate turns the hero.
            normalDir = normalDir - LevelButtons[CurrentLevel + 1].transform.position;
            normalDir.z = 0;
            normalDir.Normalize();
            SteveImg.transform.rotation = Quaternion.LookRotation(normalDir);
        }
        else
        {
            // The last level has no next marker, so a fixed facing is used.
            SteveImg.transform.rotation = Quaternion.LookRotation(Vector3.left);
        }
    }

    void LevelPins()
    {
        for (int i = 0; i < LevelButtons.Length; i++)
        {
            // Example with CurrentLevel 2: buttons 0 and 1 get Active(true), button 2 gets
            // Active(false), and 3 onward are hidden.
            if (i <= CurrentLevel)
            {
                LevelButtons[i].Active(i < CurrentLevel);
            }
            else
            {
                LevelButtons[i].Hide();
            }
        }
    }

    void CheckOldSaved(bool AfterStage)
    {
        m_preLevel = PlayerPrefs.GetInt("CurrentPlayedLevel", -1);
        m_preMap = PlayerPrefs.GetInt("CurrentLevelMap", -1);

        // -1 means no level in progress was saved; CreateLevel writes both keys.
        if (m_preLevel != -1)
        {
            ContinueLevel.Show(AfterStage);
        }
        else
        {
            ContinueLevel.Hide();
        }
    }

    public void RunOldLevel()
    {
        if (m_preLevel != -1)
        {
            StartedLevel = m_preLevel;
            pressedButton = null;

            RunLevel(m_preMap, m_mapLevelInfo.levels.levels[m_preLevel]);

            // RunLevel only starts the fade, so this power-up value is set before Update builds
            // the level.
            GH.PowerInUse = PlayerPrefs.GetInt("PowerUpInUsage", -1);

        }
    }

    void CheckIntro()
    {
        if (GH.IntroFace == 0)
        {
            OpenShop.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reactivates the map and deactivates the game scene after a level ends, updating progress on
    /// a win.
    /// </summary>
    public void Focus(bool Won, bool Record, int TotalScore, int TotalDaimonds)
    {
        if (Won)
        {

            Debug.Log("Level_" + CurrentLevel + "_Complete_" + TotalDaimonds);
            FlurryAgent.Instance.logEvent("Level_" + CurrentLevel + "_Complete_" + TotalDaimonds);
            CheckIntro();
            GH.DHM.Run();

            if (GH.IntroFace == 2)
            {
                Cam.GetComponent<MapMovment>().enabled = true;
            }

            GH.centerScore.LastLevel = StartedLevel;
            GH.centerScore.TotalDaimonds = TotalDaimonds;

            levelDone.Show(Record, TotalScore, TotalDaimonds, LevelButtons[StartedLevel].UnlockPower, LevelButtons[StartedLevel].ScoreNeeded);

            // Progress only changes when the frontier level was played; replaying an earlier level
            // just shows the results.
            if (StartedLevel == CurrentLevel)
            {
                LevelButtons[CurrentLevel].Active(true);

                // Example: ScoreNeeded 500 and TotalScore 620 moves CurrentLevel from 3 to 4; a
                // lower score, or the last pin, keeps it at 3, and the value is saved either way.
                if (LevelButtons[StartedLevel].ScoreNeeded <= TotalScore && CurrentLevel < LevelButtons.Length - 1)
                {
                    ++CurrentLevel;
                }

                PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);

                MoveSteveNewPos(CurrentLevel);
                LevelButtons[CurrentLevel].Active(false);
            }
        }
        else
        {
            KHelper.ButtonLayer = 0;

            Debug.Log("Level_" + CurrentLevel + "_End");
        }

        // Delays the end of the return phase by 1.25 s before Update starts polling the fade.
        ShowTimer = 1.25f;
        feed.BeginFead(3.0f, 0.0f, 1);
        KHelper.CalcScreen(Cam.GetComponent<tk2dCamera>());
        Cam.gameObject.SetActive(true);
        gameObject.SetActive(true);
        
        m_mapLevelInfo.gameObject.SetActive(false);

        ToMeny = true;
        GameSceneScript.gameObject.SetActive(false);
  

        // Refreshes the continue offer, since the finished level may have cleared or changed the
        // saved keys.
        CheckOldSaved(false);
    }

    void Update()
    {
        // Pressing C wipes every saved PlayerPrefs value.
        if (Input.GetKeyDown(KeyCode.C))
        {
            PlayerPrefs.DeleteAll();
        }

        if (CreatedLevel)
        {
            // The fade reporting done is the signal to build the level; until then every frame
            // returns here.
            if (feed.FeadUpdate())
            {
                adMob.LoadNew();
                CreateLevel();
                CreatedLevel = false;
            }

            return;
        }

        if (ToMeny)
        {
            if (ShowTimer > 0)
            {
                ShowTimer -= Time.deltaTime;
            }

            if (!AddsShowing && ShowTimer <= 0)
            {
                // The fade ending closes the return phase: help and ad banner are hidden and taps
                // are read again.
                if (feed.FeadUpdate())
                {
                    helpShow.Hide();
                    adMob.Hide();
                    ToMeny = false;
                }
            }

            return;
        }

        if (Input.GetMouseButton(0))
        {
            m_tempMouseButton = KHelper.GetMousePos(Input.mousePosition);

            if (OpenShop.CheckButton(m_tempMouseButton))
            {
                OpenShop.Holding();
            }
        }


        // Press records a candidate button; release in CheckLevels(1) confirms it.
        if (Input.GetMouseButtonDown(0))
        {
            prevPressed = -1;

            CheckLevels(0);

        }

        if (Input.GetMouseButtonUp(0))
        {
            CheckLevels(1);
        }

        MoveSteveUpdate();

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space walks the hero one marker forward without changing saved progress.
            MoveSteveNewPos(CurrentLevel + 1);
        }
    }

    void CheckLevels(int pressed)
    {
        
        
        m_tempMouseButton = KHelper.GetMousePos2(Input.mousePosition);

        if (pressed == 1)
        {
            // On release, taps in the bands below y 50 or above 620 of this coordinate space only
            // test the shop button and never reach the level pins.
            if (m_tempMouseButton.y < 50 || m_tempMouseButton.y > 620)
            {
                m_tempMouseButton = KHelper.GetMousePos(Input.mousePosition);
                if (OpenShop.gameObject.activeInHierarchy && OpenShop.CheckButton(m_tempMouseButton))
                {
                    // Layer 12 and disabling this component stop map Update while the shop is
                    // open.
                    KHelper.ButtonLayer = 12;
                    enabled = false;
                    
                    Shop.SetActive(true);
                }
                else if (OpenDaimondShop.CheckButton(m_tempMouseButton))
                {
                    // DaimondShop holds its own layer and gives 0 back as it closes, so the map
                    // stays enabled.
                    DaimondShopObj.SetActive(true);
                }
                return;
            }
        }

        m_tempMouseButton = KHelper.GetMousePos(Input.mousePosition);
        
        // Only unlocked buttons (index up to CurrentLevel) are tested; the loop uses the field i
        // so LevelPressed sees the index.
        for (i = 0; i < LevelButtons.Length; ++i)
        {
            if (i <= CurrentLevel)
            {
                LevelPressed(LevelButtons[i], pressed);
            }
            else
            {
                break;
            }
        }
    }

    void LevelPressed(MapLevelButtonInfo button, int pressed)
    {
        // While the level info panel is showing, a button is only tested if CheckPos accepts its
        // trigger box position.
        if (m_mapLevelInfo.Showing && !CheckPos(button.button.TriggerBox.transform.position))
        {

            return;
        }

        if (button.button.CheckButton(m_tempMouseButton, pressed == 1))
        {
            // Press just stores the index; release opens the panel only if it hits that same
            // index, so sliding from one pin to another opens nothing.
            if (pressed == 0)
            {
                 prevPressed = i;
                 Debug.Log(prevPressed);
                 return;
            }
            else if (pressed == 1 && prevPressed == i)
            {
                pressedButton = button;
                m_mapLevelInfo.gameObject.SetActive(true);
                m_mapLevelInfo.Run(button);
                StartedLevel = button.LevelId;
            }
        }
    }

    bool CheckPos(Vector3 pos)
    {
        // Returns false only when the point is less than 340 right of and less than 340 above the
        // camera, negative offsets included. Example: camera at (0,0), point (100,500) gives true;
        // point (-800,100) gives false.
        if ((pos.x - Cam.transform.position.x) < 340)
        {
            if ((pos.y - Cam.transform.position.y) < 340)
            {
                return false;
            }
        }

        return true;
    }

    void CreateLevel()
    {
        // Swaps the map out for the game scene and saves the resume keys before the level starts.
        m_mapLevelInfo.Cleen();

        Cam.gameObject.SetActive(false);
        gameObject.SetActive(false);
        m_mapLevelInfo.gameObject.SetActive(false);

        GameSceneScript.gameObject.SetActive(true);

        GameSceneScript.MenyScreen = this;
        GameSceneScript.SettSound(SEP, MP);
        // pressedButton is null when resuming through RunOldLevel, so the saved level id stays as
        // it was.
        if(pressedButton != null)
        PlayerPrefs.SetInt("CurrentPlayedLevel", pressedButton.LevelId);
        PlayerPrefs.SetInt("CurrentLevelMap", m_startMap);

     

        GameSceneScript.SettLevel(m_startMap, m_levelList, StartedLevel);
    }

    LevelList m_levelList;

    public void RunLevel(int startMap, LevelList levelList)
    {
        // Only starts the fade and stores the arguments; Update calls CreateLevel once the fade
        // ends.
        feed.BeginFead(2.5f, 1.5f, -2.5f);

        m_levelList = levelList;
        CreatedLevel = true;
        m_startMap = startMap;
    }

    void MoveSteveNewPos(int level)
    {
        // Same level as last time: the hero is snapped into place instead of walking.
        if (m_preLevel == level)
        {
            SettSteve();
            return;
        }

        m_moveSteve = true;
        // Target is the marker's parent local position, which MoveSteveUpdate compares with the
        // hero's local position.
        m_moveToPos = LevelButtons[level].transform.parent.localPosition;

        m_preLevel = level;
    }

    /// <summary>
    /// Walking waits until OkToMove is set from outside.
    /// </summary>
    public bool OkToMove = false;
    void MoveSteveUpdate()
    {

        if (!m_moveSteve || !OkToMove)
            return;

        normalDir = SteveImg.transform.localPosition;

        // A constant step plus a small lerp. Example at 30 fps, dt about 0.033 and speed 50: a
        // 1.67-unit step, then about 1.7% of the remaining gap.
        normalDir = Vector3.MoveTowards(normalDir, m_moveToPos, Time.deltaTime * SteveMoveSpeed);
        normalDir = Vector3.Lerp(normalDir, m_moveToPos, Time.deltaTime * 0.5f);
        normalDir.z = -30;

        SteveImg.transform.localPosition = normalDir;

        normalDir = normalDir - m_moveToPos;
        normalDir.z = 0;
        normalDir.Normalize();

        if(normalDir.magnitude > 0)
        SteveImg.transform.rotation = Quaternion.LookRotation(normalDir);

        // Vector2 drops z, so the walk stops once the hero is within 1 unit in x and y.
        if (Vector2.Distance(SteveImg.transform.localPosition, m_moveToPos) < 1)
        {
            m_moveSteve = false;
        }
    }
}
