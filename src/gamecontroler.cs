/*
 * Runs one level's flow. Other scripts and the two coroutines here set static flags, and Update
 * polls them each frame. It then toggles UI panels, freezes time through Time.timeScale and pauses
 * audio. Once per outcome it shows ads, logs analytics and writes progress and cash to
 * PlayerPrefs. UI buttons call the public methods to resume, retry, change scene or switch
 * auto-fire. The navigation methods set timeScale back to 1 before loading, so the next scene does
 * not start frozen.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;using UnityEngine.UI;using UnityEngine.SceneManagement;
public class gamecontroler : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static gamecontroler instance;

    public GameObject gameover, gameclear, gamepause,map, btnFire, HealthPannel,poortext,healthtext;
    public Toggle AutoFire;   

    public GameObject ui2freak, player, ui3;



    /// <summary>
    /// One-shot guards, set true in Start and cleared the first time their branch runs. Update
    /// re-enters the game-over and clear branches every frame, so without these the ads, analytics
    /// and cash reward would repeat each frame.
    /// </summary>
    private bool overad, sucad, pausead;
    /// <summary>
    /// Static, so they outlive scene loads and can be set from other scripts; Start resets each of
    /// them for the new level.
    /// </summary>
    public static bool ispause, isgameover, isgmeclear, item_picked ,level_item, LowHealth,poorInternet,helth,given;
    public Slider health;
    

    void Start()
    {

        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideBanner1();

        given = false;
        LowHealth = false;
        poorInternet = false;
        helth = false;
        item_picked = false;
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        player.SetActive(true);
        gameover.SetActive(false);
        gameclear.SetActive(false);
        gamepause.SetActive(false);
        ispause = false; isgameover = false; isgmeclear = false;
        map.SetActive(true);

        ui3.SetActive(true);
        ui2freak.SetActive(true);
        Time.timeScale = 1f;
        overad = true;
        pausead = true;
        sucad = true;
        level_item = true;


        AudioListener.pause = false;


        instance = this;
        // "Auto" 0 means auto-fire on with the manual fire button hidden, and 1 means the reverse.
        // An unset key reads as 0, so auto-fire is the default; any other value leaves the scene's
        // setup untouched.
        if (PlayerPrefs.GetInt("Auto") == 0)
        {
            btnFire.SetActive(false);
            AutoFire.isOn = true;

        }
        else if (PlayerPrefs.GetInt("Auto") == 1)
        {
            btnFire.SetActive(true);
            AutoFire.isOn = false;
        }
    }

    void Update()
    {
        if (item_picked && level_item)
        {
            StartCoroutine(win_wait());
        }
        // Mirrors the player's hit points into the slider every frame.
        this.health.value = FPSPlayer.instance.hitPoints;
        // LowHealth, poorInternet and given act as one-frame signals that are cleared as soon as
        // they are seen. LowHealth freezes time and opens the health panel, and given closes it
        // and restores time.
        if (LowHealth)
        {
            LowHealth = false;
            Time.timeScale = 0f;
            HealthPannel.SetActive(true);
        }
        if (poorInternet)
        {
            poorInternet = false;
            healthtext.SetActive(false);
            poortext.SetActive(true);
        }
        if (given)
        {
            given = false;
            HealthPannel.SetActive(false);
            Time.timeScale = 1f;
        }
        // pausebutton sets ispause at once, so the pause branch below applies in this same frame.
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape))
        {
            pausebutton();
        }
        // Reapplied every frame while ispause holds. Only resumegame and the game-over and clear
        // branches clear it; the latter two let the else branch hide the pause panel on the next
        // frame.
        if (ispause)
        {
            ui3.SetActive(false);
            Time.timeScale = 0f;
            player.SetActive(false);
            AudioListener.pause = true;
            if (pausead)
            {
                pausead = false;
            }
            map.SetActive(false);
            AutoFire.gameObject.SetActive(false);
            ui2freak.SetActive(false);


            gamepause.SetActive(true);
        }
        else
        {
            gamepause.SetActive(false);
        }
        // Clearing ispause and isgmeclear here lets game over take precedence over a pause.
        if (isgameover)
        {
            AudioListener.pause = true;
            isgmeclear = false;
            ui3.SetActive(false);
            ispause = false;

            if (overad)
            {
                overad = false;
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showBanner1();
                AdsManager.Instance.showUnityInterstital();
                FireBaseAnalytics.instance.levelloosed();
            }
            player.SetActive(false);
            map.SetActive(false);
            AutoFire.gameObject.SetActive(false);
            ui2freak.SetActive(false);
            Time.timeScale = 0f;

            gameover.SetActive(true);
        }
        // Clearing isgameover stops the game-over branch from running again on later frames.
        if (isgmeclear)
        {
            AudioListener.pause = true;
            ispause = false;
            isgameover = false;
            ui3.SetActive(false);
            player.SetActive(false);
            if (sucad)
            {
                // Raises the unlock by at most one step. For example, with Unlocked_level 3, build
                // index 4 passes (4 >= 4) and stores 4, while replaying index 2 changes nothing.
                if (Application.loadedLevel >= PlayerPrefs.GetInt("Unlocked_level") + 1)
                {
                    PlayerPrefs.SetInt("Unlocked_level", PlayerPrefs.GetInt("Unlocked_level") + 1);

                }

                // Cash reward is chosen by scene build index, so index 6 adds 2500. Indices
                // outside 1 to 15 earn nothing.
                if (Application.loadedLevel == 1)
                {
                                                PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 1000));

                }
                if (Application.loadedLevel == 2)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 1500));

                }
                if (Application.loadedLevel == 3)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 2000));
                }
                if (Application.loadedLevel == 4)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 1800));
                }
                if (Application.loadedLevel == 5)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 2000));
                }
                if (Application.loadedLevel == 6)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 2500));
                }
                if (Application.loadedLevel == 7)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 2100));
                }
                if (Application.loadedLevel == 8)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 2100));
                }
                if (Application.loadedLevel == 9)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 2200));
                }
                if (Application.loadedLevel == 10)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 3000));
                }
                if (Application.loadedLevel == 11)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 3000));
                }
                if (Application.loadedLevel == 12)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 3500));
                }
                if (Application.loadedLevel == 13)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 3500));
                }
                if (Application.loadedLevel == 14)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 4000));
                }
                if (Application.loadedLevel == 15)
                {
                    PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + 5000));
                }



                sucad = false;


                AdsManager.Instance.showBanner();
                AdsManager.Instance.showBanner1();
                AdsManager.Instance.showUnityInterstital();
                FireBaseAnalytics.instance.levelcompleted();
              



            }



            map.SetActive(false);
            ui2freak.SetActive(false);
            AutoFire.gameObject.SetActive(false);
            Time.timeScale = 0f;


            gameclear.SetActive(true);

        }
        

    }

  
    /// <summary>
    /// Hides the banners that the pause, game-over and clear paths showed, and undoes the frozen
    /// time and muted audio before leaving.
    /// </summary>
    public void gotmenu()
    {
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideBanner1();
        AudioListener.pause = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }
    public void gotEXPERT()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Handler for the toggle that writes the same "Auto" values Start reads back, keeping the fire
    /// button consistent with the toggle.
    /// </summary>
    public void AutoFireFunction()
    {
        if (AutoFire.isOn)
        {
            PlayerPrefs.SetInt("Auto", 0);
            btnFire.SetActive(false);


        }
        else if (!AutoFire.isOn)
        {
            PlayerPrefs.SetInt("Auto", 1);
            btnFire.SetActive(true);
        }
    }
    /// <summary>
    /// Reloads the current scene; audio and the static flags are reset by the new instance's Start.
    /// </summary>
    public void retrygame()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(Application.loadedLevel);

    }
    public void resumegame()
    {
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideBanner1();
        AudioListener.pause = false;
        ui3.SetActive(true);
        ui2freak.SetActive(true); 
        gamepause.SetActive(false);
        Time.timeScale = 1f;
        map.SetActive(true);
        AutoFire.gameObject.SetActive(true);
        ispause = false;
        player.SetActive(true);
    }
   /// <summary>
   /// Stores "next" as 1 before loading scene 0, for code in that scene to read.
   /// </summary>
   public void gotnext()
    {
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideBanner1();
        AudioListener.pause = false;
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("next", 1);
        SceneManager.LoadScene(0);

    }
    /// <summary>
    /// Audio is not paused here; Update's pause branch does that. Ads are shown on every press,
    /// since pausead does not guard this call.
    /// </summary>
    public void pausebutton()
    {
        AdsManager.Instance.showBanner();
        AdsManager.Instance.showBanner1();
        AdsManager.Instance.showUnityInterstital();
        AudioListener.pause = false;
        ispause = true;
    }




    /// <summary>
    /// Delays game over by 2 seconds. WaitForSeconds runs on scaled time, so it stalls while
    /// timeScale is 0.
    /// </summary>
    public IEnumerator die_wait()
   
        {

        yield return new WaitForSeconds(2f);
        isgameover = true;
    }
    public IEnumerator win_wait()

    {
        yield return new WaitForSeconds(3f);
        // Advances Level only when the scene build index is exactly one past it. For example,
        // Level 2 in scene 3 stores 3, while replaying scene 2 leaves it at 2.
        if (Application.loadedLevel == PlayerPrefs.GetInt("Level") + 1)
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        }
        isgmeclear = true;
    }
    #region Rewarded

    /// <summary>
    /// Marks the pending reward as health before the rewarded ad is requested; Start clears the
    /// mark.
    /// </summary>
    public void RewardedHealth()
    {
        helth = true;
        AdsManager.Instance.ShowRewardedAd();
    }
    /// <summary>
    /// Closes the health panel and resumes time without granting anything.
    /// </summary>
    public void SkipReward()
    {
        HealthPannel.SetActive(false);
        Time.timeScale = 1f;
    }
    #endregion
}
