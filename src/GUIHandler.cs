/*
 * Reads clicks on the in-game buttons and restart signs, and animates a row of coin icons. Update
 * checks for a released click over a button and, by the button's list index, restarts, toggles
 * pause or loads a new level; it then advances the active coins. Callers reveal coins with
 * addCoin, fill them all with TimerStart and shrink one with RemoveCoin, while Restart resets
 * them. RestartButtonPressed lets other code poll the restart signs for a choice.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GUIHandler : MonoBehaviour
{

    private tk2dCamera m_cam;

    public GameObject TopLeft;
    public GameObject DownRight;

    public Vector3 PosLeftTop;
    public Vector3 PosLeftSide;
    public Vector3 PosRightTop;
    public Vector3 PosRightSide;
    
    public List<Button> buttons;

    public bool CantPause;

    public DragPlayer dragPlayer;

    public PauseScreen pauseGam;

    public GameObject RestartSign;
    public GameObject RestartEndSign;
    public GameObject RestartEndOfThrowsSign;
    public KSimpleButton RestartSignButtonReturn;
    public KSimpleButton RestartSignButtonRestart;
    public KSimpleButton RestartSignButtonEndMenu;
    public KSimpleButton RestartSignButtonEndRestart;

    private Vector3 m_mousepos;

    public bool OkPress = true; 

    public HartLine line;
    private int i;

    private int ButtonIndex;

    public List<GUICoins> guiCoins;
    public int Counter;
    void Awake()
    {
        m_cam = GetComponent<tk2dCamera>();
        OkPress = true;
    }
    public void SettGUI(bool Up,Vector2 screenRes)
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Clicks are ignored while the player is being dragged or while OkPress is false.
        if (OkPress && !dragPlayer.Holding && ButtonPressed(out ButtonIndex))
        {
            if (ButtonIndex == 0)
            {
                // Index 0 works even when CantPause is set, and a paused game is resumed before
                // the restart starts.
                if (WorldHelper.GamePaused)
                {
                    pauseGam.PauseGame(false);

                }
                WorldHelper.LoadLevel.StartRestart(0);
                WorldHelper.playEffect.PlayEffect("Button");
            }
            // CantPause blocks only the pause toggle at index 1; Restart clears it again.
            if (!CantPause)
            {
                if (ButtonIndex == 1)
                {
                   WorldHelper.playEffect.PlayEffect("Button");
                    if (WorldHelper.GamePaused)
                    {
                        pauseGam.PauseGame(false);
                        
                    }
                    else
                    {
                        pauseGam.PauseGame(true);
                    }

                }
            }
            if (ButtonIndex == 2)
            {
                WorldHelper.LoadLevel.NewLevel();
                OkPress = true;
            }
        }
        for (i = 0; i < guiCoins.Count; i++)
        {
            if (guiCoins[i].Active)
            {
                guiCoins[i].Update();
            }
        }
        
    }
    public void addCoin()
    {
        // Counter picks the next coin to grow, so successive calls fill guiCoins from index 0
        // upward until Restart sets it back to zero.
        guiCoins[Counter].Run(false);
        Counter++;
    }
    public void TimerStart()
    {
        for (i = 0; i < guiCoins.Count; i++)
        {
            guiCoins[i].Run(true);
        }
    }
    public void RemoveCoin(int nr)
    {
        guiCoins[nr].Trigger();
    }
    public void Restart(bool timer)
    {
        CantPause = false;
        Counter = 0;
        for (i = 0; i < guiCoins.Count; i++)
        {
            guiCoins[i].End(timer);
        }
        pauseGam.Hide();
    }
    /// <summary>
    /// Returns the first button in list order whose area holds the click point and plays that
    /// button's effect; buttonIndex is 0 when nothing is hit, so callers must check the result
    /// before using it.
    /// </summary>
    private bool ButtonPressed(out int buttonIndex)
    {
        buttonIndex = 0;
        if (Input.GetMouseButtonUp(0))
        {
            // The point from KHelper.GetMousePos is offset by the camera position before it is
            // compared against the buttons.
            m_mousepos = KHelper.GetMousePos(Input.mousePosition) + m_cam.transform.position;
            for (i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].CheckButton(m_mousepos))
                {
                    buttonIndex = i;
                    buttons[i].Spriteimg.GetComponent<ButtonEffect>().PlayEffect();
                    
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 for no hit, 1 for restart, 2 for return and 3 for menu, and checks only the first
    /// active sign in the order restart, end, end of throws; the last two share the same button
    /// objects.
    /// </summary>
    public int RestartButtonPressed()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_mousepos = KHelper.GetMousePos(Input.mousePosition) + m_cam.transform.position;
            if (RestartSign.activeInHierarchy)
            {
                if (RestartSignButtonRestart.CheckButton(m_mousepos, true))
                {
                    return 1;
                }
                if (RestartSignButtonReturn.CheckButton(m_mousepos, true))
                {
                    return 2;
                }
            }
            else
            {
                if (RestartEndSign.activeInHierarchy)
                {
                    if (RestartSignButtonEndRestart.CheckButton(m_mousepos, true))
                    {
                        return 1;
                    }
                    if (RestartSignButtonEndMenu.CheckButton(m_mousepos, true))
                    {
                        return 3;
                    }
                }
                else
                {
                    if (RestartEndOfThrowsSign.activeInHierarchy)
                    {
                        if (RestartSignButtonEndRestart.CheckButton(m_mousepos, true))
                        {
                            return 1;
                        }
                        if (RestartSignButtonEndMenu.CheckButton(m_mousepos, true))
                        {
                            return 3;
                        }
                    }
                }
            }
        }
        return 0;
    }
}
[System.Serializable]
public class GUICoins
{
    public tk2dSprite sprite;

    public float Scale;

    public bool Active;

    private bool m_dir;

    private bool m_triggerd;

    /// <summary>
    /// Run(false) starts a coin at scale 0 and triggers it at once to grow. Run(true) shows it at
    /// 0.25 and leaves m_triggerd as it was, so End must reset the trigger first or the coin starts
    /// shrinking straight away.
    /// </summary>
    public void Run(bool dir)
    {
        m_dir = dir;
        if (m_dir)
        {
            Scale = 0.25f;
        }
        else
        {
            Scale = 0;
            m_triggerd = true;
        }

        sprite.scale = Vector3.one * Scale;
        Active = true;
    }
    public void Update()
    {
        if (m_triggerd)
        {
            if (!m_dir)
            {
                if (Scale < 0.25f)
                {
                    sprite.scale = Vector3.one * Scale;
                    // At 3 per second a coin grows from 0 to 0.25 in about 0.083 seconds, then is
                    // clamped and deactivated.
                    Scale += Time.deltaTime * 3;
                    if (Scale > 0.25f)
                    {
                        Active = false;
                        sprite.scale = Vector3.one * 0.25f;
                    }
                }
            }
            else
            {
                if (Scale > 0)
                {
                    sprite.scale = Vector3.one * Scale;
                    Scale -= Time.deltaTime * 3;
                    if (Scale < 0)
                    {
                        Active = false;
                        sprite.scale = Vector3.zero;
                    }
                }
            }
        }
        
    }
    public void Trigger()
    {
        m_triggerd = true;
    }
    public void End(bool Timer)
    {
        if (Timer)
        {
            // With a timer the scale becomes 1, four times the 0.25 used elsewhere; clearing the
            // trigger makes a following Run(true) wait for Trigger.
            Scale = 1;
        }
        else
        {
            Scale = 0;
        }
        sprite.scale = Vector3.one * Scale;
        Active = false;
        m_triggerd = false;
    }
}
