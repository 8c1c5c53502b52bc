/*
 * Shows the info panel for a level chosen on the map and starts or unlocks that level. Run selects
 * the level. The panel slides in with the "LevelInfoIn" animation and slides out with the same
 * clip played backwards. If another level is already showing, the panel slides out first, and In
 * runs for the new level once that finishes. Update works as a chain of phases, then reads taps.
 * The start button either spends diamonds to unlock the level, or checks stamina and hands over to
 * useKokie, whose IsDone or GoBack flag is polled to launch or cancel. KHelper.ButtonLayer is set
 * to 25 while waiting, which MapMovment treats as a block on panning.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapLevelinfo : MonoBehaviour {

    public KSimpleButton StartButton;
    public KSimpleButton ScreenButton;
    public MapScript m_MapScript;

    public List<tk2dTextMesh> texts;

    public LevelsList levels;
    int m_level = -1;
    Vector2 m_MosePos;

    bool m_active;
    int m_BanCount;
    bool m_check;

    bool m_dontRemove;

    bool m_showing;
    bool m_goingOut;
    bool m_needIn;

    int m_StaminaCost = 20;


    int m_Counter;

    public GameObject PlayObject;
    public GameObject LockedObject;
    public UpperDiamants diamanter;
    bool m_locked;

    public Kfead fead;
    bool m_Feading;

    public ShowSign LowDaimondSign;
    public ShowSign LowStaminaSign;
    
    MapLevelButtonInfo m_info;

    public UseCokieBeforeLevel useKokie;
    bool PlayLevel;

    public tk2dTextMesh ScoreNeed;
    public tk2dTextMesh ScoreTexto;

    bool ScalingIn;
    bool ScalingOut;

    public KSimpleButton[] nextbutton;

	// Use this for initialization
    void Start()
    {

    }

    public void Run(MapLevelButtonInfo info)
    {
        // Tapping the level already shown, while it is not leaving, only sets m_dontRemove, so the
        // release of that same tap does not close the panel.
        if (m_level == info.LevelId && !m_goingOut && m_showing)
        {
            m_dontRemove = true;
            return;
        }
        if (m_info != null)
        {
            m_info.UnPress();
        }

        m_info = info;
        m_level = m_info.LevelId;
        m_info.Pressed();
        if (!m_showing)
        {
            In();
        }
        else
        {
            // The panel is visible for a different level, so it plays out first; Update calls In
            // for the new m_level when the out animation ends.
            m_needIn = true;
            Out();
        }
    }

    void Out()
    {
        MoveOut();
    }

    void In()
    {
        // m_level indexes levels.levels, so Run must set it before this runs. Best scores are
        // stored under "BestScoreL" plus LevelScoreId and default to 0.
        m_StaminaCost = levels.levels[m_level].StaminaCost;
        m_Counter = 0;
        m_active = true;
        SettLevelScore(m_Counter);
        texts[1].text = string.Empty + PlayerPrefs.GetInt("BestScoreL" + levels.levels[m_level].LevelScoreId, 0);
        texts[1].Commit();
        texts[2].text = m_StaminaCost + string.Empty;
        texts[2].Commit();

        // The required-score label and its caption only show when the button asks for a score
        // above zero.
        if (m_info.ScoreNeeded > 0)
        {
            ScoreNeed.gameObject.SetActive(true);
            ScoreNeed.text = string.Empty + m_info.ScoreNeeded;
            ScoreNeed.Commit();
            ScoreTexto.gameObject.SetActive(true);
        }
        else
        {
            ScoreTexto.gameObject.SetActive(false);
            ScoreNeed.gameObject.SetActive(false);
        }
        // Set so the mouse-up of the opening tap is not read as a tap outside the panel.
        m_dontRemove = true;
        m_showing = true;
        MoveIn();
    }
    void FeadIn()
    {
        animation["ScaleUp"].speed = 1.5f;
        animation["ScaleUp"].time = 0.0f;
        animation.Play("ScaleUp");
        ScalingIn = true;
        fead.Sett(1.0f);
    }

    void FeadOut()
    {
        LockedObject.SetActive(false);
        PlayObject.SetActive(false);

        // Negative speed plays ScaleUp in reverse. If the clip is idle, it starts from the end so
        // the whole clip runs backwards; if it is mid-play, it reverses from its current time.
        animation["ScaleUp"].speed = -1.5f;
        m_goingOut = true;
        if (!animation.isPlaying)
        {
            animation["ScaleUp"].time = animation["ScaleUp"].length;
        }
        animation.Play("ScaleUp");
        ScalingIn = true;
    }

    void MoveOut()
    {
        // Same reverse trick as FeadOut, at a faster speed, so a half-finished slide-in turns
        // around smoothly instead of jumping.
        animation["LevelInfoIn"].speed = -2.5f;

        m_goingOut = true;
        if (!animation.isPlaying)
        {
            animation["LevelInfoIn"].time = animation["LevelInfoIn"].length;
        }
        animation.Play("LevelInfoIn");
    }

    void MoveIn()
    {
        animation["LevelInfoIn"].speed = 1.5f;
        animation["LevelInfoIn"].time = 0.0f;
        animation.Play("LevelInfoIn");
        Unlock();
    }

    public void Unlock()
    {
        // A level with a positive CostToUnlock stays locked until PlayerPrefs "Locked " plus its
        // LevelScoreId is nonzero. While it is locked, the cost is shown through diamanter.
        if (levels.levels[m_level].CostToUnlock > 0)
        {
            if (PlayerPrefs.GetInt("Locked " + levels.levels[m_level].LevelScoreId, 0) == 0)
            {
                LockedObject.SetActive(true);
                PlayObject.SetActive(false);
                m_locked = true;
                diamanter.CurrentInt = levels.levels[m_level].CostToUnlock;
            }
            else
            {
                LockedObject.SetActive(false);
                PlayObject.SetActive(true);
                m_locked = false;
            }
        }
        else
        {
            LockedObject.SetActive(false);
            PlayObject.SetActive(true);
            m_locked = false;
        }
    }
	// Update is called once per frame
	void Update () {

        // Each phase below returns early, so only one of them runs per frame, in the order:
        // scale-out fade, scale animation, unlock fade, end of slide-out, then input.
        fead.FeadUpdate();

        if (ScalingOut)
        {
            if (!fead.Runing)
            {
                FeadOut();
                ScalingOut = false;
            }
            return;
        }
        if (ScalingIn)
        {
            if (!animation.isPlaying)
            {
                ScalingIn = false;
                fead.BeginFead(1.5f, 0.0f, 1.0f);
                Unlock();
            }
            return;
        }

        // After a paid unlock, the fade started at purchase runs from 1 to 0; when it ends, the
        // play object replaces the locked one and the fade runs back in.
        if (m_Feading)
        {
            if (!fead.Runing)
            {
                m_Feading = false;
                m_locked = false;
                LockedObject.SetActive(false);
                PlayObject.SetActive(true);
                fead.BeginFead(1.5f, 0.0f, 1.4f);
            }
            return;
        }

        // The slide-out has finished. Either re-open for the level queued by Run, or go inactive.
        if (m_goingOut && !animation.isPlaying)
        {
            m_showing = false;
            m_goingOut = false;
            if (m_needIn)
            {
                m_needIn = false;
                In();
            }
            else
            {
                m_active = false;
                m_needIn = false;
            }
        }

        if (!m_active)
        {
            return;
        }



        if (PlayLevel)
        {
            // useKokie reports its outcome through two flags. IsDone launches the level and clears
            // the selection. GoBack resets ButtonLayer to 0 so map input works again.
            if (useKokie.IsDone)
            {
                useKokie.IsDone = false;
                RunLevel();
                m_level = -1;
                m_active = false;
                PlayLevel = false;
            }
            if (useKokie.GoBack)
            {
                PlayLevel = false;
                useKokie.GoBack = false;
                KHelper.ButtonLayer = 0;
            }
        }

        if (Input.GetMouseButton(0))
        {
            m_MosePos = KHelper.GetMousePos(Input.mousePosition);
            if (StartButton.CheckButton(m_MosePos))
            {
                StartButton.Holding();
            }
        }
        // Releases are ignored while waiting on useKokie, and skipped for the frame in which the
        // panel was just opened or re-tapped.
        if (!PlayLevel && Input.GetMouseButtonUp(0))
        {
            if (m_dontRemove)
            {
                return;
            }
            m_MosePos = KHelper.GetMousePos(Input.mousePosition);
            // A release inside ScreenButton counts as a tap on the panel. A release outside it
            // slides the panel out and un-presses the map button.
            if (ScreenButton.CheckButton(m_MosePos))
            {
                ChangeLevelData(m_MosePos, false);

                if (StartButton.CheckButton(m_MosePos, true))
                {
                    if (m_locked)
                    {
                        // The unlock cost is passed as a negative amount. On success, the unlock
                        // flag is saved and a fade from 1 to 0 starts; the m_Feading phase in
                        // Update finishes the swap.
                        if (GH.centerScore.CostaDaimonds(-levels.levels[m_level].CostToUnlock))
                        {
                            PlayerPrefs.SetInt("Locked " + levels.levels[m_level].LevelScoreId, 1);
                            fead.BeginFead(2.0f, 1.0f, 0.0f);
                            m_Feading = true;
                        }
                        else
                        {
                            LowDaimondSign.Begin(1.0f);
                        }
                    }
                    else
                    {
                        // Stamina is only tested here. RunLevel calls LoseHarts with the same cost
                        // once useKokie is done.
                        if (GH.centerScore.CheckHarts(m_StaminaCost))
                        {
                            PlayLevel = true;
                            useKokie.Run(m_info.NeedPowerToPlay);
                            KHelper.ButtonLayer = 25;
                        }
                        else
                        {
                            LowStaminaSign.Begin(1.5f);
                            KHelper.ButtonLayer = 0;
                        }
                    }
                }
                m_check = false;
            }
            else
            {
                if (!m_goingOut)
                {
                    m_info.UnPress();
                    Out();
                }
                return;
            }
        }
        // Cleared only on frames that get this far. A release that found it set returns early
        // above, so it is cleared on the next frame.
        m_dontRemove = false;

	}

    void ChangeLevelData(Vector3 mousePos, bool Down)
    {
        if (!Down)
        {
            if (nextbutton[0].CheckButton(m_MosePos, true))
            {
                // The sub-level counter wraps both ways. With 3 sub-levels, going back from 0
                // gives 2, and going forward from 2 gives 0.
                m_Counter--;
                if (m_Counter < 0)
                {
                    m_Counter = levels.levels[m_level].Levels.Count - 1;
                }
                SettLevelScore(m_Counter);
            }
            else if (nextbutton[1].CheckButton(m_MosePos, true))
            {
                m_Counter++;
                if (m_Counter >= levels.levels[m_level].Levels.Count)
                {
                    m_Counter = 0;
                }
                SettLevelScore(m_Counter);
            }
        }
    }


    void SettLevelScore(int index)
    {
        // texts[0] shows how many sub-levels there are. texts[3] shows the best score stored under
        // "BestScoreL" plus m_Counter, a space, and the LevelScoreId.
        texts[0].text = string.Empty + levels.levels[m_level].Levels.Count;
        texts[0].Commit();

        texts[3].text = string.Empty + PlayerPrefs.GetInt("BestScoreL" + m_Counter + " " + levels.levels[m_level].LevelScoreId);
        texts[3].Commit();
    }

    public void Cleen()
    {
        // Resets the selection and visibility flags so the next Run treats the panel as closed;
        // m_active is left as it is.
        m_level = - 1;
        m_showing = false;
        m_goingOut = false;
        m_needIn = false;
    }

    void RunLevel()
    {
        // On success it starts the level at index 0 and slides the panel out. Otherwise it shows
        // the low-stamina sign and sets ButtonLayer back to 0 to free map input.
        if (GH.centerScore.LoseHarts(m_StaminaCost))
        {
            m_MapScript.RunLevel(0, levels.levels[m_level]);
            Out();
        }
        else
        {
            LowStaminaSign.Begin(1.0f);
            KHelper.ButtonLayer = 0;
        }
    }

    public bool Showing
    {
        get
        {
            return m_showing;
        }
        set
        {
            m_showing = value;
        }
    }
}
