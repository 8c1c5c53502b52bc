/*
 * Runs the power-up side menu. It registers itself as WorldHelper.PowerMeny in both Awake and
 * Start. Unless the game is paused, it hides, meaning faded and unusable, while the player is in a
 * corner region. Taps are only read on the right part of the screen, and only for buttons whose
 * power flag is false. UsePowerSimple sets power-up flags on PlayerPower and the character, and
 * End clears them.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpGameM : MonoBehaviour {


    public List<KSimpleButton> buttons;
    public List<UpperDiamants> Spritenumbers;
    public List<tk2dSprite> img;

    public List<int> numbers;

    float ScreenSize;
    public float ScreenIn = 0.8f;

    Vector3 m_mousePos;
    public GameObject m_GUICam;

    public PlayerPower powerUps;

    public Char charhandler;

    public FireBall fireball;

    public GameObject PowerSkylt;
    public tk2dTextMesh powerText;

    public bool[] power;

    public KSimpleButton fireballButton;

    public bool CanUse = true;

    public bool Hided;

    Color Feaded;

	// Use this for initialization
    void Awake()
    {
        WorldHelper.PowerMeny = this;
    }

	void Start () 
    {
        WorldHelper.PowerMeny = this;
        ScreenSize = Screen.width;

        Feaded = Color.white;
        Feaded.a = 0.4f;

	}
	
	// Update is called once per frame
    void Update()
    {
        if (WorldHelper.GamePaused)
        {
            return;
        }

        if (!Hided) 
        {
            // The hide region starts at x > 745 and y < 370, but the menu reappears only when x <
            // 735 or y > 380. The gap keeps it from flickering at the edge; at x 740, for example,
            // it keeps its current state.
            if (WorldHelper.Player.transform.position.x > 745)
            {
                if (WorldHelper.Player.transform.position.y < 370)
                {
                    Hided = true;
                    CanUse = false;
                    for (int i = 0; i < img.Count; i++)
                    {
                        // Hidden buttons are shown at alpha 0.4.
                        img[i].color = Feaded;
                    }
                }
            }
        }
        else
        {
            if ((WorldHelper.Player.transform.position.x < 735) || (WorldHelper.Player.transform.position.y > 380))
            {
                Hided = false;
                CanUse = true;
                for (int i = 0; i < img.Count; i++)
                {
                    img[i].color = Color.white;
                }
            }
        }

        if (CanUse)
        {
            if (Input.GetMouseButton(0))
            {
                // Only touches right of the ScreenIn fraction count; with 0.8 on a 1000 px wide
                // screen, that means x > 800.
                if (Input.mousePosition.x > ScreenSize * ScreenIn)
                {
                    // The GUI camera's position is added to the converted point before
                    // hit-testing.
                    m_mousePos = KHelper.GetMousePos(Input.mousePosition) + m_GUICam.transform.position;
                    for (int i = 0; i < buttons.Count; i++)
                    {
                        if (!power[i])
                        {
                            if (buttons[i].CheckButton(m_mousePos))
                            {
                                buttons[i].Holding();
                            }
                        }
                    }
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (Input.mousePosition.x > ScreenSize * ScreenIn)
                {
                    m_mousePos = KHelper.GetMousePos(Input.mousePosition) + m_GUICam.transform.position;
                    for (int i = 0; i < buttons.Count; i++)
                    {
                        if (!power[i])
                        {
                            if (buttons[i].CheckButton(m_mousePos, true))
                            {
                                UsePower(i);
                            }
                        }
                    }
                }
            }
        }

	}

    bool UsePower(int i)
    {
        // Only index 0 has an effect, and it starts the fireball. The text is committed and false
        // is returned for any index.
        if (i == 0)
        {
            fireball.Run();
            powerText.text = "fireball Active";
        }
        powerText.Commit();
        return false;
    }

    public void UsePowerSimple(int i)
    {
        // Flags set here are applied by PlayerPower.Update on the next frame.
        if (i == 0)
        {
            powerUps.Bounsy = true;
        }

        if (i == 1)
        {
            powerUps.CollectorCoins = true;
        }

        if (i == 2)
        {
            charhandler.AxeCheld = true;
        }

        // Index 3 reveals the fireball button, buttons[0].
        if (i == 3)
        {
            buttons[0].gameObject.SetActive(true);
        }

    }

    public void End()
    {
        powerUps.Bounsy = false;
        powerUps.CollectorCoins = false;
        charhandler.AxeCheld = false;
        buttons[0].gameObject.SetActive(false);
    }

    public void Restart()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // Used powers replay HidePower from the start and are cleared, so their buttons
            // respond to taps again.
            if (power[i])
            {
                img[i].animation["HidePower"].time = 0.0f;
                img[i].animation["HidePower"].speed = 1.0f;
                img[i].animation.Play();
                power[i] = false;
            }
        }
    }


}
