/*
 * Controls the main menu's four panels and the banner ads that go with them. Start picks the first
 * panel from the "next" PlayerPrefs flag. Escape steps back through the panels, checking them in a
 * fixed order. The public methods switch panels, show ads or open store links.
 */
using UnityEngine;

public class MainmenuManager : MonoBehaviour
{
    public GameObject Exit, Mian, levelsPanel, Store;
    // Use this for initialization

    private void Start()
    {
        Time.timeScale = 1;
        // GetInt returns 0 for a missing key, so a first launch takes the else branch.
        if (PlayerPrefs.GetInt("next") == 1)
        {
            AdsManager.Instance.showBanner();
            // Clearing the flag means only the next menu load opens straight to the levels panel.
            PlayerPrefs.SetInt("next", 0);
            Exit.SetActive(false);
            Mian.SetActive(false);
            levelsPanel.SetActive(true);
            Store.SetActive(false);
        }
        else
        {
            Exit.SetActive(false);
            Mian.SetActive(true);
            levelsPanel.SetActive(false);
            Store.SetActive(false);
            AdsManager.Instance.showBanner();
            AdsManager.Instance.showBanner1();
        }
    }
    private void Update()
    {
        // Only the first active panel in this order handles each press.
        if (Input.GetKeyDown(KeyCode.Escape)) //Back button on android
        {
            if (Mian.activeInHierarchy)
            {
                Exitbtn();
            }
            else if (Exit.activeInHierarchy)
            {
                NoBtn();
            }
            else if (levelsPanel.activeInHierarchy)
            {
				AdsManager.Instance.showBanner1();
                Mian.SetActive(true);
                levelsPanel.SetActive(false);
            }
            else if (Store.activeInHierarchy)
            {
                AdsManager.Instance.hideBanner1();

                levelsPanel.SetActive(true);
                Store.SetActive(false);
            }
        }
    }

    public void startBattle()
    {

        AdsManager.Instance.hideBanner1();
        Mian.SetActive(false);
        levelsPanel.SetActive(true);

    }
    public void Exitbtn()
    {
		// A Unity ad is shown before the exit prompt appears.
		AdsManager.Instance.showUnityInterstital();
        Exit.SetActive(true);
        Mian.SetActive(false);
    }
    public void rate()
    {
        // The market scheme opens this app's store listing, built from its identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
    public void more()
    {
        Application.OpenURL("market://search?q=pub:" + Application.companyName);
    }
    public void yesbtn()
    {
        Application.Quit();
    }
    public void NoBtn()
    {
		// Cancelling the exit prompt shows an interstitial and then returns to the main panel.
		AdsManager.Instance.ShowInterstitail ();
        Exit.SetActive(false);
        Mian.SetActive(true);
    }
}
