/*
 * Drives the example end to end through Program.Run. Each test feeds command lines, captures
 * everything written to the console, and cuts the output into steps that each end with a status
 * line. Assertions compare whole steps, so an expected step lists every ad, analytics or error
 * line printed during that command's frames, in order. The tests share process-wide statics
 * (PlayerPrefs, Time, Advertisement and the PlayerLoop lists), so parallel runs are turned off,
 * and Run resets the statics that PlayerLoop.Begin leaves alone. After the start, each non-blank
 * input line is one step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example afresh, as a player would, types its lines and reads back one step
/// a line: what was printed, then that frame's status line. Step 0 is the start.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The menu's status line when nothing but the objects named here is active.
    /// </summary>
    private const string Menu = "[scene 0 | timeScale 1 | audio on | Scene Mian]";
    /// <summary>
    /// The tail of a level's status line during play; the scene number goes in front of it.
    /// </summary>
    private const string Playing = " | timeScale 1 | audio on | Scene map healthtext AutoFire ui2freak player ui3 health]";
    /// <summary>
    /// Both banners shown: the first at TopLeft, the second at TopRight.
    /// </summary>
    private const string Banners = "AdMob BannerView example-BannerId shown at TopLeft\nAdMob BannerView example-BannerId1 shown at TopRight\n";
    /// <summary>
    /// Lines the tests expect when a level scene's scripts start: AdMob initialized, then both
    /// banners hidden.
    /// </summary>
    private const string LevelOpens = "AdMob initialized for app example-appId\nAdMob BannerView example-BannerId hidden at TopLeft\nAdMob BannerView example-BannerId1 hidden at TopRight\n";

    private static string[] Run(string lines, string unityGameId = "test-game")
    {
        // A new run of the program: these statics would start afresh in a new process.
        InitializeAds.initializeOnce = true;
        // Begin does not reset this, so a run with an empty game id would otherwise still find ads
        // ready from an earlier test.
        Advertisement.isInitialized = false;
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Program writes only to Console, so swapping Console.Out captures all of its output.
        Console.SetOut(output);
        try
        {
            Program.Run(new StringReader(lines), unityGameId);
        }
        finally
        {
            // Restored even when Run throws, so a failing test leaves the console usable for the
            // next test.
            Console.SetOut(console);
        }
        List<string> steps = new List<string>();
        string step = "";
        // Carriage returns are dropped and the trailing newline is trimmed, so the split leaves no
        // empty last piece. Lines are appended until a status line closes the step.
        foreach (string line in output.ToString().Replace("\r", "").TrimEnd('\n').Split('\n'))
        {
            step += line;
            if (line.StartsWith("[scene "))
            {
                steps.Add(step);
                step = "";
            }
            else
            {
                step += "\n";
            }
        }
        return steps.ToArray();
    }

    /// <summary>
    /// Lines that open level n from the menu; its Start has run at step 3.
    /// </summary>
    private static string Level(int n)
    {
        // The saved Load_Things value n - 1 makes battle open scene n, as
        // BattleLoadsTheSceneAfterTheSavedOneAndNonePastTheLast shows. Steps 1 to 3 are the three
        // lines; wait 0 gives the loaded scene the frame in which it wakes and starts.
        return "PlayerPrefs.SetInt Load_Things " + (n - 1) + "\nforads.battle\nwait 0\n";
    }

    [Fact]
    public void AdsAreMadeOnTheFirstSceneOnlyAndUnityAdsInitializeOnce()
    {
        // Step 0 expects the ads made once. Step 2 is the level opening, with no Unity Ads line.
        // Step 3 expects a later InitUnityadd with another id to print nothing.
        string[] steps = Run("forads.battle\nwait 0\nInitializeAds.InitUnityadd other-game");
        Assert.Equal("AdMob BannerView example-BannerId hidden at TopLeft\nAdMob BannerView example-BannerId1 hidden at TopRight\nUnity Ads initialized for game test-game\nAdMob initialized for app example-appId\n" + Banners + Menu, steps[0]);
        Assert.Equal(LevelOpens + "[scene 1" + Playing, steps[2]);
        Assert.Equal("[scene 1" + Playing, steps[3]);

        // With an empty game id, Advertisement.Initialize prints nothing at the start. The first
        // later InitUnityadd initializes, and the second is expected to print nothing.
        steps = Run("InitializeAds.InitUnityadd late-game\nInitializeAds.InitUnityadd again-game", "");
        Assert.DoesNotContain("Unity Ads", steps[0]);
        Assert.Equal("Unity Ads initialized for game late-game\n" + Menu, steps[1]);
        Assert.Equal(Menu, steps[2]);
    }

    [Fact]
    public void AdButtonsReachTheAds()
    {
        // One step per command, steps 1 to 7 in order.
        string[] steps = Run("InitializeAds.hideAdmobBanner\nInitializeAds.showAdmobBanner\nInitializeAds.hideAdmobBanner1\nInitializeAds.showAdmobBanner1\nInitializeAds.showAdmobInterstitial\nInitializeAds.showAdmobInterstitial\nInitializeAds.hideInterstitial");
        Assert.Equal("AdMob BannerView example-BannerId hidden at TopLeft\n" + Menu, steps[1]);
        Assert.Equal("AdMob BannerView example-BannerId shown at TopLeft\n" + Menu, steps[2]);
        Assert.Equal("AdMob BannerView example-BannerId1 hidden at TopRight\n" + Menu, steps[3]);
        Assert.Equal("AdMob BannerView example-BannerId1 shown at TopRight\n" + Menu, steps[4]);
        // An interstitial shows once; the next one is loaded for the same unit.
        Assert.Equal("AdMob InterstitialAd example-InterstitialId shown full screen\n" + Menu, steps[5]);
        // The second show prints the same line, because ShowInterstitail loads a fresh
        // interstitial for the same unit after each show.
        Assert.Equal(steps[5], steps[6]);
        Assert.Equal("AdMob InterstitialAd example-InterstitialId hidden from full screen\n" + Menu, steps[7]);
    }

    [Fact]
    public void MenuOpensOnLevelSelectOnceAfterNext()
    {
        // Steps: 1 to 3 open level 1, 4 gotnext, 5 the menu built again, 6 LoadScene 0, 7 the menu
        // built once more.
        string[] steps = Run(Level(1) + "gamecontroler.gotnext\nwait 0\nSceneManager.LoadScene 0\nwait 0");
        Assert.EndsWith(Banners + Menu, steps[0]);
        // Only levelsPanel is expected active when the menu comes back after gotnext.
        Assert.Equal("AdMob initialized for app example-appId\nAdMob BannerView example-BannerId shown at TopLeft\n[scene 0 | timeScale 1 | audio on | Scene levelsPanel]", steps[5]);
        Assert.Equal(0, PlayerPrefs.GetInt("next"));
        Assert.EndsWith(Banners + Menu, steps[7]);
    }

    [Fact]
    public void MenuButtons()
    {
        // Steps 1 to 4 are Exitbtn, NoBtn, startBattle and yesbtn.
        string[] steps = Run("MainmenuManager.Exitbtn\nMainmenuManager.NoBtn\nMainmenuManager.startBattle\nMainmenuManager.yesbtn\nforads.battle");
        Assert.Equal("Unity Ads shows placement video full screen\n[scene 0 | timeScale 1 | audio on | Scene Exit]", steps[1]);
        Assert.Equal("AdMob InterstitialAd example-InterstitialId shown full screen\n" + Menu, steps[2]);
        Assert.Equal("AdMob BannerView example-BannerId1 hidden at TopRight\n[scene 0 | timeScale 1 | audio on | Scene levelsPanel]", steps[3]);
        // yesbtn quits, so the last line is never read.
        Assert.Equal(5, steps.Length);
    }

    [Fact]
    public void BackKeyClosesOnePanelAPressInTheCodesOrder()
    {
        // Step 6 hides levelsPanel and step 7 shows Store, both through named scene objects. Step
        // 8's Escape is expected to bring back levelsPanel, not the menu.
        string[] steps = Run("key Escape\nkey Escape\nMainmenuManager.startBattle\nkey Escape\nMainmenuManager.startBattle\nlevelsPanel.SetActive false\nStore.SetActive true\nkey Escape");
        Assert.Equal("Unity Ads shows placement video full screen\n[scene 0 | timeScale 1 | audio on | Scene Exit]", steps[1]);
        Assert.Equal("AdMob InterstitialAd example-InterstitialId shown full screen\n" + Menu, steps[2]);
        Assert.Equal("AdMob BannerView example-BannerId1 shown at TopRight\n" + Menu, steps[4]);
        Assert.Equal("[scene 0 | timeScale 1 | audio on | Scene Store]", steps[7]);
        Assert.Equal("AdMob BannerView example-BannerId1 hidden at TopRight\n[scene 0 | timeScale 1 | audio on | Scene levelsPanel]", steps[8]);
    }

    [Fact]
    public void AnalyticsButtonsSendTheEventsTheirTablesName()
    {
        // Step 2 expects Play to log nothing; levels 14 and 20 are expected to log events of
        // different forms.
        string[] steps = Run("FireBaseAnalytics.Button_Click cashreward\nFireBaseAnalytics.Button_Click Play\nFireBaseAnalytics.levelsbuttons 14\nFireBaseAnalytics.levelsbuttons 20");
        Assert.Equal("Analytics event hero_rewardedbtncash\n" + Menu, steps[1]);
        Assert.Equal(Menu, steps[2]);
        Assert.Equal("Analytics event hero__levelbtn14\n" + Menu, steps[3]);
        Assert.Equal("Analytics event level_20\n" + Menu, steps[4]);
    }

    [Fact]
    public void RateAndMoreOpenTheStorePages()
    {
        // The expected addresses carry the identifier and company name that Program.Run sets.
        string[] steps = Run("MainmenuManager.rate\nMainmenuManager.more");
        Assert.Equal("Opens market://details?id=com.example.shooter\n" + Menu, steps[1]);
        Assert.Equal("Opens market://search?q=pub:ExampleGames\n" + Menu, steps[2]);
    }

    [Fact]
    public void BattleLoadsTheSceneAfterTheSavedOneAndNonePastTheLast()
    {
        // In a fresh run the unset key reads 0, so battle opens scene 1.
        Assert.StartsWith("[scene 1 |", Run("forads.battle")[1]);
        string[] steps = Run("PlayerPrefs.SetInt Load_Things 25\nforads.battle\nPlayerPrefs.SetInt Load_Things 24\nforads.battle");
        // Load_Things 25 asks for index 26, one past the 26 scenes Program.Run declares, so
        // SceneManager refuses and the menu stays.
        Assert.Equal("Error: Scene with build index 26 is not in the build; nothing loaded\n" + Menu, steps[2]);
        Assert.StartsWith("[scene 25 |", steps[4]);
    }

    [Fact]
    public void LevelOpensPlayingWithItsFlagsReset()
    {
        // The assignment lands in step 2, before the level's first frame. That frame's Start runs
        // after it, and the test expects the status line to show play, not game over.
        string[] steps = Run("forads.battle\ngamecontroler.isgameover = true");
        Assert.Equal("gamecontroler.isgameover = True\n" + LevelOpens + "[scene 1" + Playing, steps[2]);
    }

    [Fact]
    public void AutoFireIsSavedAndReadBackAtTheNextStart()
    {
        // Steps: 4 turns the toggle off, 5 calls AutoFireFunction, 6 retries, 7 is the reloaded
        // level, 8 turns the toggle on, 9 calls AutoFireFunction again. Toggle.isOn resolves to
        // the first live Toggle.
        string[] steps = Run(Level(1) + "Toggle.isOn = false\ngamecontroler.AutoFireFunction\ngamecontroler.retrygame\nwait 0\nToggle.isOn = true\ngamecontroler.AutoFireFunction");
        Assert.Equal("[scene 1 | timeScale 1 | audio on | Scene map btnFire healthtext AutoFire ui2freak player ui3 health]", steps[5]);
        Assert.EndsWith("[scene 1 | timeScale 1 | audio on | Scene map btnFire healthtext AutoFire ui2freak player ui3 health]", steps[7]);
        Assert.Equal("[scene 1" + Playing, steps[9]);
        Assert.Equal(0, PlayerPrefs.GetInt("Auto"));
    }

    [Fact]
    public void PauseStopsPlayAndResumeBringsItBack()
    {
        // Step 4 is the Escape press and step 5 is the resume.
        string[] steps = Run(Level(1) + "key Escape\ngamecontroler.resumegame");
        Assert.Equal(Banners + "Unity Ads shows placement video full screen\n[scene 1 | timeScale 0 | audio paused | Scene gamepause healthtext health]", steps[4]);
        Assert.Equal("AdMob BannerView example-BannerId hidden at TopLeft\nAdMob BannerView example-BannerId1 hidden at TopRight\n[scene 1" + Playing, steps[5]);
    }

    [Fact]
    public void WinClearsTheLevelAfterThreeSecondsAndPaysOnce()
    {
        // item_picked is set at step 4. Step 5 follows after 29 frames of 0.1 s and step 6 after 2
        // more. The clear is expected only at step 6, and step 7's 11 further frames must print
        // nothing new.
        string[] steps = Run(Level(3) + "gamecontroler.item_picked = true\nwait 2.8\nwait 0.1\nwait 1");
        Assert.Equal("[scene 3" + Playing, steps[5]);
        Assert.Equal(Banners + "Unity Ads shows placement video full screen\nAnalytics event hero_completelvl3\n[scene 3 | timeScale 0 | audio paused | Scene gameclear healthtext health]", steps[6]);
        Assert.Equal("[scene 3 | timeScale 0 | audio paused | Scene gameclear healthtext health]", steps[7]);
        Assert.Equal(2000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked_level"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void WinRewardsFollowTheSceneIndex()
    {
        // Scene 16: the one after the saved Level 15, not past the unlocked 20, and past the paid 15.
        string[] steps = Run("PlayerPrefs.SetInt Level 15\nPlayerPrefs.SetInt Unlocked_level 20\n" + Level(16) + "gamecontroler.item_picked = true\nwait 3");
        // The two SetInt lines push Level's steps to 3 to 5, so item_picked is step 6 and wait 3
        // is step 7, 31 frames.
        Assert.Equal(Banners + "Unity Ads shows placement video full screen\n[scene 16 | timeScale 0 | audio paused | Scene gameclear healthtext health]", steps[7]);
        Assert.Equal(16, PlayerPrefs.GetInt("Level"));
        Assert.Equal(20, PlayerPrefs.GetInt("Unlocked_level"));
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));

        // Scene 4: not the one after Level 2, and past the unlocked 3.
        Run("PlayerPrefs.SetInt Level 2\nPlayerPrefs.SetInt Unlocked_level 3\n" + Level(4) + "gamecontroler.item_picked = true\nwait 3");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(4, PlayerPrefs.GetInt("Unlocked_level"));
        Assert.Equal(1800, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void GameOverComesAfterTwoSecondsOfScaledTimeAndOnce()
    {
        // Steps: 4 pauses, 5 die_wait, 6 wait 5, 7 resume, 8 wait 1.8, 9 wait 0.1, 10 wait 1.
        // While timeScale is 0, RunFrame adds nothing to the clock, so the five paused seconds do
        // not advance the game-over wait.
        string[] steps = Run(Level(2) + "key Escape\ngamecontroler.die_wait\nwait 5\ngamecontroler.resumegame\nwait 1.8\nwait 0.1\nwait 1");
        Assert.Equal("[scene 2 | timeScale 0 | audio paused | Scene gamepause healthtext health]", steps[6]);
        Assert.Equal("[scene 2" + Playing, steps[8]);
        Assert.Equal(Banners + "Unity Ads shows placement video full screen\nAnalytics event hero__looselvl2\n[scene 2 | timeScale 0 | audio paused | Scene gameover healthtext health]", steps[9]);
        Assert.Equal("[scene 2 | timeScale 0 | audio paused | Scene gameover healthtext health]", steps[10]);
    }

    [Fact]
    public void GameOverTakesPriorityOverPauseAndClear()
    {
        // The three flags are set in steps 4, 5 and 6. Step 6 expects the gameover panel and no
        // cash paid.
        string[] steps = Run(Level(1) + "gamecontroler.ispause = true\ngamecontroler.isgameover = true\ngamecontroler.isgmeclear = true");
        Assert.Equal("gamecontroler.isgmeclear = True\n[scene 1 | timeScale 0 | audio paused | Scene gameover healthtext health]", steps[6]);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void HealthPanelStopsTimeUntilSkippedOrRewarded()
    {
        // Step 5 reads the slider after hitPoints became 20 in step 4. Step 9's video finishes at
        // once, so HandleRewardedResult restores the maximum of 100 before step 10 reads it.
        string[] steps = Run(Level(1) + "FPSPlayer.hitPoints = 20\nSlider.value\ngamecontroler.LowHealth = true\ngamecontroler.SkipReward\ngamecontroler.LowHealth = true\ngamecontroler.RewardedHealth\nFPSPlayer.hitPoints");
        Assert.StartsWith("Slider.value = 20\n", steps[5]);
        Assert.Equal("gamecontroler.LowHealth = True\n[scene 1 | timeScale 0 | audio on | Scene map HealthPannel healthtext AutoFire ui2freak player ui3 health]", steps[6]);
        Assert.Equal("[scene 1" + Playing, steps[7]);
        Assert.Equal("Unity Ads shows placement rewardedVideo full screen\n[scene 1" + Playing, steps[9]);
        Assert.StartsWith("FPSPlayer.hitPoints = 100\n", steps[10]);
    }

    [Fact]
    public void RewardedHealthWithNoVideoReadyShowsPoorInternet()
    {
        // With an empty game id, Advertisement is never ready, so ShowRewardedAd sets
        // poorInternet. Step 5 expects poortext shown with time still stopped.
        string[] steps = Run(Level(1) + "gamecontroler.LowHealth = true\ngamecontroler.RewardedHealth", "");
        Assert.Equal("[scene 1 | timeScale 0 | audio on | Scene map HealthPannel poortext AutoFire ui2freak player ui3 health]", steps[5]);
    }

    [Fact]
    public void LeavingALevelRestartsTimeAndAudio()
    {
        // Load does not reset Time.timeScale or AudioListener.pause, so these steps check that the
        // scripts restore them after a pause. Steps 6, 8 and 10 are the scenes loaded by retry,
        // gotEXPERT and gotmenu.
        string[] steps = Run(Level(2) + "key Escape\ngamecontroler.retrygame\nwait 0\ngamecontroler.gotEXPERT\nwait 0\ngamecontroler.gotmenu\nwait 0");
        Assert.EndsWith("[scene 2" + Playing, steps[6]);
        Assert.EndsWith("[scene 1" + Playing, steps[8]);
        Assert.EndsWith(Banners + Menu, steps[10]);
    }
}
