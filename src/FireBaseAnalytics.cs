/*
 * Sends Firebase Analytics events from a Unity component. Start asks Firebase to check and fix its
 * dependencies, and logs an error if they are not available. The public methods turn a button key,
 * a level number or the index of the loaded scene into a fixed event name, and log that event with
 * no parameters. The static instance field, set in Awake, gives other scripts one shared reference
 * to call these methods through. Input that matches no case logs nothing, so each new button or
 * level needs its own case here.
 */
using Firebase.Analytics;
using UnityEngine;

using Firebase;
using System.Threading.Tasks;

public class FireBaseAnalytics : MonoBehaviour
{

    /// <summary>
    /// Holds the component whose Awake ran most recently, and stays null until some Awake has run.
    /// Other scripts reach the logging methods through it.
    /// </summary>
    public static FireBaseAnalytics instance;
    void Awake()
    {
        instance = this; 
    }
    // Start is called before the first frame update
    void Start()
    {

        // The check runs asynchronously and its continuation may run off Unity's main thread.
        // Nothing here waits for it, so the logging methods below can be called before the check
        // has finished.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(delegate (Task<DependencyStatus> task)
        {
            // Reading Result does not block, because the continuation runs only after the task has
            // finished. Available returns early; any other status is written to the Unity error
            // log by name.
            DependencyStatus result = task.Result;
            if (result == DependencyStatus.Available)
            {
                return;
            }
            UnityEngine.Debug.LogError(string.Format("Could not resolve all Firebase dependencies: {0}", result));
        });

    }
    /// <summary>
    /// Logs the one analytics event paired with the given key; the key alone chooses the event.
    /// </summary>
    public void Button_Click(string btn_name)
    {      
        // Matching is exact and case-sensitive, so "Play", an unknown key or a null key falls
        // through every case and logs nothing. For example, "cashreward" logs
        // "hero_rewardedbtncash". Keys and event names follow no single pattern, so each pairing
        // must be read from its own case.
        switch (btn_name)
        {
            case "play":
                FirebaseAnalytics.LogEvent("hero_playbtn");
                break;
            case "exit":
                FirebaseAnalytics.LogEvent("hero_exitbtn");
                break;
            case "no":
                FirebaseAnalytics.LogEvent("hero_exitnobtn");
                break;
            case "yes":
                FirebaseAnalytics.LogEvent("hero_exityesbtn");
                break;
            case "rate":
                FirebaseAnalytics.LogEvent("hero_ratebtn");
                break;
            case "more":
                FirebaseAnalytics.LogEvent("hero_morebtn");
                break;
            case "levelback":
                FirebaseAnalytics.LogEvent("hero_levelbackbtn");
                break;
            case "storeback":
                FirebaseAnalytics.LogEvent("hero_storebackbtn");
                break;
            case "cashreward":
                FirebaseAnalytics.LogEvent("hero_rewardedbtncash");
                break;
            case "buy":
                FirebaseAnalytics.LogEvent("hero_buy_btn");
                break;
            case "storeolay":
                FirebaseAnalytics.LogEvent("hero_storeplaybtn");
                break;
            case "pausebtn":
                FirebaseAnalytics.LogEvent("hero_pausebtn");
                break;
            case "rewardedhealth":
                FirebaseAnalytics.LogEvent("hero_rewardedbtnhealth");
                break;
            case "skiphealth":
                FirebaseAnalytics.LogEvent("hero_skipbtnhealth");
                break;
            case "next":
                FirebaseAnalytics.LogEvent("hero_nextbtn");
                break;
            case "home":
                FirebaseAnalytics.LogEvent("hero_homebtn");
                break;
            case "replay":
                FirebaseAnalytics.LogEvent("hero_replaybtn");
                break;
            case "resume":
                FirebaseAnalytics.LogEvent("hero_resumebtn");
                break;


        }
    }
    /// <summary>
    /// Levels 1 to 16 send "hero_levelbtnN" and 17 to 25 send "level_N". Anything below 1 or
    /// above 25 sends nothing.
    /// </summary>
    public void levelsbuttons(int level)
    {
        // Only whole values from 1 to 25 match. For example, levelsbuttons(3) logs
        // "hero_levelbtn3" and levelsbuttons(20) logs "level_20", while 0 or 26 match no case.
        switch (level)
        {
            case 1:
                FirebaseAnalytics.LogEvent("hero_levelbtn1");
                break;
            case 2:
                FirebaseAnalytics.LogEvent("hero_levelbtn2");
                break;
            case 3:
                FirebaseAnalytics.LogEvent("hero_levelbtn3");
                break;
            case 4:
                FirebaseAnalytics.LogEvent("hero_levelbtn4");
                break;
            case 5:
                FirebaseAnalytics.LogEvent("hero_levelbtn5");
                break;
            case 6:
                FirebaseAnalytics.LogEvent("hero_levelbtn6");
                break;
            case 7:
                FirebaseAnalytics.LogEvent("hero_levelbtn7");
                break;
            case 8:
                FirebaseAnalytics.LogEvent("hero_levelbtn8");
                break;
            case 9:
                FirebaseAnalytics.LogEvent("hero_levelbtn9");
                break;
            case 10:
                FirebaseAnalytics.LogEvent("hero_levelbtn10");
                break;
            case 11:
                FirebaseAnalytics.LogEvent("hero_levelbtn11");
                break;
            case 12:
                FirebaseAnalytics.LogEvent("hero_levelbtn12");
                break;
            case 13:
                FirebaseAnalytics.LogEvent("hero_levelbtn13");
                break;
            case 14:
                FirebaseAnalytics.LogEvent("hero__levelbtn14");
                break;
            case 15:
                FirebaseAnalytics.LogEvent("hero_levelbtn15");
                break;
			case 16:
				FirebaseAnalytics.LogEvent("hero_levelbtn16");
				break;


                
            case 17:
                FirebaseAnalytics.LogEvent("level_17");
                break;
            case 18:
                FirebaseAnalytics.LogEvent("level_18");
                break;
            case 19:
                FirebaseAnalytics.LogEvent("level_19");
                break;
            case 20:
                FirebaseAnalytics.LogEvent("level_20");
                break;
            case 21:
                FirebaseAnalytics.LogEvent("level_21");
                break;
            case 22:
                FirebaseAnalytics.LogEvent("level_22");
                break;
            case 23:
                FirebaseAnalytics.LogEvent("level_23");
                break;
            case 24:
                FirebaseAnalytics.LogEvent("level_24");
                break;
         case 25:
                FirebaseAnalytics.LogEvent("level_25");
                break;
		
        }
    }
    /// <summary>
    /// Takes no argument and reads Application.loadedLevel, the build index of the scene loaded
    /// now. It must therefore be called before the next scene loads. Scene index 4 logs
    /// "hero_completelvl4"; index 0, or anything above 15, logs nothing.
    /// </summary>
    public void levelcompleted()
    {
        // Levels are identified by build index, so reordering scenes in the build settings changes
        // which event each level sends.
        if (Application.loadedLevel == 1)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl1");
        }
        else if (Application.loadedLevel == 2)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl2");
        }
        else if (Application.loadedLevel == 3)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl3");
        }
        else if (Application.loadedLevel == 4)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl4");
        }
        else if (Application.loadedLevel == 5)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl5");
        }
        else if (Application.loadedLevel == 6)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl6");
        }
        else if (Application.loadedLevel == 7)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl7");
        }
        else if (Application.loadedLevel == 8)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl8");
        }
        else if (Application.loadedLevel == 9)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl9");
        }
        else if (Application.loadedLevel == 10)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl10");
        }
        else if (Application.loadedLevel == 11)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl11");
        }
        else if (Application.loadedLevel == 12)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl12");
        }
        else if (Application.loadedLevel == 13)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl13");
        }
        else if (Application.loadedLevel == 14)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl14");
        }
        else if (Application.loadedLevel == 15)
        {
            FirebaseAnalytics.LogEvent("hero_completelvl15");
        }
    }

    /// <summary>
    /// Uses the same scene-index lookup as levelcompleted, with the prefix "hero__looselvl" (two
    /// underscores). It shares the same timing rule and the same 1 to 15 range; for example, index
    /// 7 logs "hero__looselvl7".
    /// </summary>
    public void levelloosed()
    {

        if (Application.loadedLevel == 1)
        {

            FirebaseAnalytics.LogEvent("hero__looselvl1");
        }
        else if (Application.loadedLevel == 2)
        {

            FirebaseAnalytics.LogEvent("hero__looselvl2");
        }
        else if (Application.loadedLevel == 3)
        {

            FirebaseAnalytics.LogEvent("hero__looselvl3");
        }
        else if (Application.loadedLevel == 4)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl4");
        }
        else if (Application.loadedLevel == 5)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl5");
        }
        else if (Application.loadedLevel == 6)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl6");
        }
        else if (Application.loadedLevel == 7)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl7");
        }
        else if (Application.loadedLevel == 8)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl8");
        }
        else if (Application.loadedLevel == 9)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl9");
        }
        else if (Application.loadedLevel == 10)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl10");
        }
        else if (Application.loadedLevel == 11)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl11");
        }
        else if (Application.loadedLevel == 12)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl12");
        }
        else if (Application.loadedLevel == 13)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl13");
        }
        else if (Application.loadedLevel == 14)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl14");
        }
        else if (Application.loadedLevel == 15)
        {
            FirebaseAnalytics.LogEvent("hero__looselvl15");
        }
    }

    /// <summary>
    /// Left empty; the component does no per-frame work.
    /// </summary>
    void Update()
    {

    }
}
