/*
 * Runs the main menu. Awake loads the ad network, and Start restores normal time and shows an
 * interstitial. Escape or the exit button swaps the game panel for the exit panel and shows
 * another interstitial. No swaps the panels back, Yes quits, Play opens level selection, and
 * remove-ads reloads this menu.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour {

    public GameObject exitPanel;
    public GameObject gamePanel;


    void Awake()
    {
        AdNetwork.loadAdNetwork();
    }

	// Use this for initialization
	void Start () {
        // A level scene may have left timeScale at 0.
        Time.timeScale = 1;        
        HZInterstitialAd.show(string.Empty);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HZInterstitialAd.show(string.Empty);
            gamePanel.SetActive(false);
            exitPanel.SetActive(true);
        }
        
	}

    public void OnPlayClick()
    {
        Application.LoadLevel("UILevelSelection");
    }
    public void OnMoreGamesClick()
    {
        Application.OpenURL("market://search?q=pub:briraTro");
    }
    public void OnRemoveAdsClick()
    {
        Application.LoadLevel("UIMainMenu");
    }
    public void OnExitClick()
    {
        HZInterstitialAd.show(string.Empty);
        gamePanel.SetActive(false);
        exitPanel.SetActive(true);
    }

    public void OnNoClick()
    {
        exitPanel.SetActive(false);
        gamePanel.SetActive(true);
    }

    public void OnYesClick()
    {
        Application.Quit();
    }

   
 }
