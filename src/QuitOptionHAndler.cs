/*
 * Runs the quit and options dialogs through the shared KHelper.ButtonLayer. Any layer other than 0
 * or 30 starts an overlay fade, and leaving it fades back. Escape or the quit button shows the
 * quit sign, while the options sign offers the intro video, exit, a sound switch and credits;
 * either dialog sets layer 6 while open. Sound is saved under "SoundS" (0 on, 1 off) and applied
 * by pausing AudioListener.
 */
using UnityEngine;

public class QuitOptionHAndler : MonoBehaviour {

    public KSimpleButton QuitButton;

    public KSimpleButton QuitYes;

    public KSimpleButton QuitNo;

    public GameObject QuitSkylt;

    public KSimpleButton OptionButton;

    public KSimpleButton Exit;

    public GameObject OptionSkylt;

    public KSimpleButton Credits;

    public KSimpleButton WatchIntro;

    public KSimpleButton Sound;

    public tk2dTextMesh SoundText;

    public ChowCredits CreditsObj;

    /// <summary>
    /// Which dialog is open; each toggle also moves ButtonLayer between 6 and 0.
    /// </summary>
    bool Quit = false, Options = false;

    public Kfead BlackOverLay;

    /// <summary>
    /// Tracks the overlay state so each fade starts once per change, not every frame.
    /// </summary>
    bool Show = false;

    bool SoundOn = true;

    void Start()
    {
        // A stored 0 means on, and the default of 0 gives sound on the first run.
        SoundOn = PlayerPrefs.GetInt("SoundS",0) == 0;
        Debug.Log(SoundOn);

        SettSound();
    }

	// Update is called once per frame
	void Update () {

        if (KHelper.ButtonLayer == 0 || KHelper.ButtonLayer == 30)
        {
            if (Show)
            {
                BlackOverLay.BeginFead(2.0f, 0.0f, 0.5f);
                Show = false;
            }
        }
        else
        {
            if (!Show)
            {
                BlackOverLay.BeginFead(2.0f, 0.5f, 0.0f);
                Show = true;
            }
        }

        // Advances whichever overlay fade is running every frame.
        BlackOverLay.FeadUpdate();

        if (!Quit)
        {
            // Escape only opens quit when no dialog layer is active; Quit is false here, so the
            // toggle always opens it.
            if (KHelper.ButtonLayer == 0)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    QuitSkylt.SetActive(!Quit);
                    Quit = !Quit;

                    if (Quit)
                    {
                        KHelper.ButtonLayer = 6;
                    }
                    else
                    {
                        KHelper.ButtonLayer = 0;
                    }
                }
            }
        }

        // Every dialog button acts on release, and the toggles are tested before the sub-buttons
        // in the same frame.
        if (Input.GetMouseButtonUp(0))
        {
            if (KHelper.ButtonHelp.CheckButton(QuitButton))
            {
                QuitSkylt.SetActive(!Quit);
                Quit = !Quit;

                if (Quit)
                {
                    KHelper.ButtonLayer = 6;
                }
                else
                {
                    KHelper.ButtonLayer = 0;
                }
            }

            if (KHelper.ButtonHelp.CheckButton(OptionButton))
            {
                OptionSkylt.SetActive(!Options);
                Options = !Options;

                if (Options)
                {
                    KHelper.ButtonLayer = 6;
                }
                else
                {
                    KHelper.ButtonLayer = 0;
                }

            }

            if (Options)
            {
                if (KHelper.ButtonHelp.CheckButton(WatchIntro))
                {
                    Handheld.PlayFullScreenMovie("dragon_steve2_mobile.mp4", Color.black,
                        FullScreenMovieControlMode.Hidden);
                }

                if (KHelper.ButtonHelp.CheckButton(Exit))
                {
                    {
                        Options = false;
                        OptionSkylt.SetActive(false);
                        KHelper.ButtonLayer = 0;
                    }
                }

                if (KHelper.ButtonHelp.CheckButton(Sound))
                {
                    SoundOn = !SoundOn;
                    SettSound();
                }

                if (KHelper.ButtonHelp.CheckButton(Credits))
                {
                    CreditsObj.Run();
                }


            }

            if (Quit)
            {
                if (KHelper.ButtonHelp.CheckButton(QuitYes))
                {
                    // Confirming quit loads scene index 2 rather than closing the application.
                    Application.LoadLevel(2);

                }

                // Quit is true here, so the toggle hides the sign and the layer returns to 0.
                if (KHelper.ButtonHelp.CheckButton(QuitNo))
                {
                    QuitSkylt.SetActive(!Quit);
                    Quit = !Quit;

                    KHelper.ButtonLayer = 0;
                }
            }
        }




	}

    /// <summary>
    /// Re-applies the saved sound choice on every focus change, whatever P is.
    /// </summary>
    void OnApplicationFocus(bool P)
    {
        if (SoundOn)
        AudioListener.pause = false;
    else
            AudioListener.pause = true;
    }

    void SettSound()
    {
        // The label is built from language table 3: entry 12, then 13 when on or 14 when off;
        // Commit rebuilds the text mesh.
        SoundText.text = Languish.SprakList.texts[3].texts[12];
        if (SoundOn)
        {
            SoundText.text += " " + Languish.SprakList.texts[3].texts[13];
            PlayerPrefs.SetInt("SoundS", 0);
        }
        else
        {
            SoundText.text += " " + Languish.SprakList.texts[3].texts[14];
            PlayerPrefs.SetInt("SoundS", 1);
        }

        AudioListener.pause = !SoundOn;

        SoundText.Commit();
    }
}
