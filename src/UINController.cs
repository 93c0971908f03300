/*
 * Controls a level's HUD and its pause, completed and failed panels. Start reads the current level
 * and unlock count from PlayerPrefs and shows the wheel or the arrow buttons for the chosen
 * scheme. Update watches the static GamePlayValues flags, which OnPauseClick or other scripts
 * raise. On the first frame a flag is set, Update stops time and shows the matching panel; for
 * completion or failure it also rotates through three ad calls, and on completion it saves
 * progress. The panel handlers clear the flags and then resume, reload, return to the menu or load
 * the saved next level, while the press handlers set movement flags and the camera handlers toggle
 * camera objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {
	
	private int currentLevel;
	public int levelNo;
    public int unlockedLevel;
    public Sprite[] musicImages;
    public GameObject gamePaused;
    public GameObject levelCompleted;
    public GameObject levelFailed;
    public GameObject gamePlay;
    /// <summary>
    /// Each movement flag is true only between the down and up callbacks of its button.
    /// </summary>
    public bool isMoveForward;
    public bool isMoveBackward;
    public bool isMoveRight;
    public bool isMoveLeft;
    /// <summary>
    /// Latches the first panel that Update shows, so Update acts once per pause, completion or
    /// failure until a handler clears it.
    /// </summary>
    private bool isMessageShown = false;
    public GameObject steering;
    public GameObject buttonRight;
    public GameObject buttonleft;
    public GameObject BackCam;
    public GameObject rightCam;
    public GameObject leftCam;
    /// <summary>
    /// These camera flags are static, and Start sets them from the camera objects that each scene
    /// load rebuilds.
    /// </summary>
    public static bool isBackCamON;
    public static bool isRightCamON;
    public static bool isLeftCamON;



    /// <summary>
    /// Static, so the ad rotation carries across scene loads. Its value modulo 3 picks one of three
    /// interstitial calls, and starting at 3 makes the first pick showAdMobInterstitial.
    /// </summary>
    private static int showAds = 3;

    void Awake()
    {
    }

	// Use this for initialization
	void Start () {
        // levelNumber was saved either by level selection or by completing the previous level.
        levelNo = PlayerPrefs.GetInt("levelNumber");
        unlockedLevel = PlayerPrefs.GetInt("unlockedLevels");
        // The previous scene may have left timeScale at 0.
        Time.timeScale = 1;
        isBackCamON = BackCam.activeSelf;
        isRightCamON = rightCam.activeSelf;
        isLeftCamON = leftCam.activeSelf;
        // Accelerometer mode turns on neither the wheel nor the arrow buttons.
        if (GamePlayValues.isSteeringConrtol)
        {
            steering.gameObject.SetActive(true);
        }
        if (GamePlayValues.isButtonsConrtol)
        {
            buttonleft.gameObject.SetActive(true);
            buttonRight.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Pause is checked first. If several flags are set at once, only one branch runs, and the
        // latch holds off the rest until a handler clears it.
        if (GamePlayValues.isGamePaused && !isMessageShown)
        {
            if (GamePlayValues.isSteeringConrtol)
            {
                steering.gameObject.SetActive(false);
            }
            isMessageShown = true;
            // A timeScale of 0 stops physics and time-based movement, which freezes the level
            // behind the panel.
            Time.timeScale = 0;
            gamePlay.SetActive(false);
            gamePaused.SetActive(true); 

            // Each scheme button is disabled while its scheme is active. GameObject.Find returns
            // only active objects, so the buttons named here must be active at this point.
            GameObject.Find("Buttons").GetComponent<Button>().interactable = !GamePlayValues.isButtonsConrtol;
            GameObject.Find("Steering1").GetComponent<Button>().interactable = !GamePlayValues.isSteeringConrtol;
            GameObject.Find("Accelerometer").GetComponent<Button>().interactable = !GamePlayValues.isAccelerometerConrtol;
        }
        else if (GamePlayValues.islevelCompleted && !isMessageShown)
        {
            if (GamePlayValues.isSteeringConrtol)
            {
                steering.gameObject.SetActive(false);
            }
            // For example, showAds 3 gives remainder 0, 4 gives 1, 5 gives 2, and 6 starts over at
            // 0.
            if (showAds % 3 == 0)
            {
                AdNetwork.showAdMobInterstitial();
            }
            else if (showAds % 3 == 1)
            {
                AdNetwork.showChartboost();
            }
            else if (showAds % 3 == 2)
            {
                HZInterstitialAd.show(string.Empty);
            }
            showAds++;
            isMessageShown = true;
            Time.timeScale = 0;
            levelCompleted.SetActive(true);
            // Finishing level 4 saves 5 for OnNextClick and raises unlockedLevels to 5 only if it
            // was lower, so replaying an earlier level never lowers progress.
            PlayerPrefs.SetInt("levelNumber",levelNo + 1);
            if (levelNo + 1 > unlockedLevel)
            {
                PlayerPrefs.SetInt("unlockedLevels", levelNo + 1);
            }
        }
        else if (GamePlayValues.isLevelFailed && !isMessageShown)
        {
            if (GamePlayValues.isSteeringConrtol)
            {
                steering.gameObject.SetActive(false);
            }
            if (showAds % 3 == 0)
            {
                AdNetwork.showAdMobInterstitial();
            }
            else if (showAds % 3 == 1)
            {
                AdNetwork.showChartboost();
            }
            else if (showAds % 3 == 2)
            {
                HZInterstitialAd.show(string.Empty);
            }

            showAds++;

            isMessageShown = true;
            Time.timeScale = 0;
            levelFailed.SetActive(true);
        }
    }

    /// <summary>
    /// The GamePlayValues flags are static and survive scene loads, so they are cleared here.
    /// Otherwise a later level's Update would show a panel at once.
    /// </summary>
    public void OnMenuClick()
    {
        isMessageShown = false;
        // Leaving for the menu also advances the shared ad rotation.
        if (showAds % 3 == 0)
        {
            AdNetwork.showAdMobInterstitial();
        }
        else if (showAds % 3 == 1)
        {
            AdNetwork.showChartboost();
        }
        else if (showAds % 3 == 2)
        {
            HZInterstitialAd.show(string.Empty);
        }
        showAds++;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        Application.LoadLevel("UIMainMenu");
    }

    public void OnRestartClick()
    {
        if (GamePlayValues.isSteeringConrtol)
        {
            steering.gameObject.SetActive(true);
        }
         GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        gamePlay.SetActive(true);
        // Reloading the scene runs Start again, which resyncs the controls, cameras and level
        // data.
        Application.LoadLevel(Application.loadedLevel);
        
    }

    /// <summary>
    /// Resumes without reloading: the scene state is kept, and only the pause panel is swapped for
    /// the gameplay panel.
    /// </summary>
    public void OnResumeClick()
    {
        if (GamePlayValues.isSteeringConrtol)
        {
            steering.gameObject.SetActive(true);
        }
        isMessageShown = false;
        Time.timeScale = 1;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        gamePaused.SetActive(false);
        gamePlay.SetActive(true);
    }

    /// <summary>
    /// Each control handler leaves exactly one scheme flag true and disables that scheme's button.
    /// Like Update, these handlers find the buttons by name, so those buttons must be active when
    /// clicked.
    /// </summary>
    public void OnButtonControlClick()
    {
        GamePlayValues.isButtonsConrtol = true;
        steering.gameObject.SetActive(false);
        buttonleft.gameObject.SetActive(true);
        buttonRight.gameObject.SetActive(true);
        GamePlayValues.isSteeringConrtol = false;
        GamePlayValues.isAccelerometerConrtol = false;
        GameObject.Find("Buttons").GetComponent<Button>().interactable = false;
        GameObject.Find("Steering1").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnSteeringControlClick()
    {
        steering.gameObject.SetActive(true);
        buttonleft.gameObject.SetActive(false);
        buttonRight.gameObject.SetActive(false);
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = true;
        GamePlayValues.isAccelerometerConrtol = false;
        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering1").GetComponent<Button>().interactable = false;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnAccelerometerControlClick()
    {
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = false;
        GamePlayValues.isAccelerometerConrtol = true;
        buttonleft.gameObject.SetActive(false);
        buttonRight.gameObject.SetActive(false);
        steering.gameObject.SetActive(false);
        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering1").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = false;
    }

    public void OnMusicOnClick()
    {
        GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
        // musicImages[0] marks music on and musicImages[1] marks it off, so the array needs at
        // least two sprites.
        GameObject.Find("On").GetComponent<Button>().image.overrideSprite = GamePlayValues.isMusicOn ? musicImages[0] : musicImages[1];
    }

    public void OnMoreGamesClick()
    {
        Application.OpenURL("market://search?q=pub:briraTro");
    }
    public void OnNextClick()
    {
        if (GamePlayValues.isSteeringConrtol)
        {
            steering.gameObject.SetActive(true);
        }
         GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        // Completion saved one past the finished level, so this is the next level. For example,
        // finishing level 10 saves 11, which opens level selection.
        levelNo = PlayerPrefs.GetInt("levelNumber");
        if (levelNo == 1)
        {
            Application.LoadLevel("Level1");
        }
        else if (levelNo == 2)
        {
            Application.LoadLevel("Level2");
        }
        else if (levelNo == 3)
        {
            Application.LoadLevel("Level3");
        }
        else if (levelNo == 4)
        {
            Application.LoadLevel("Level4");
        }
        else if (levelNo == 5)
        {
            Application.LoadLevel("Level5");
        }
        else if (levelNo == 6)
        {
            Application.LoadLevel("Level6");
        }
        else if (levelNo == 7)
        {
            Application.LoadLevel("Level7");
        }
        else if (levelNo == 8)
        {
            Application.LoadLevel("Level8");
        }
        else if (levelNo == 9)
        {
            Application.LoadLevel("Level9");
        }
        else if (levelNo == 10)
        {
            Application.LoadLevel("Level10");
        }
        else
        {
            // After the last level there is no next one, so level selection opens.
            Application.LoadLevel("UILevelSelection");
        }
    }

    /// <summary>
    /// Only raises the flag. Update stops time and shows the pause panel on the next frame.
    /// </summary>
    public void OnPauseClick()
    {
        HZInterstitialAd.show(string.Empty);
        GamePlayValues.isGamePaused = true;
    }

    /// <summary>
    /// Each Down callback sets a flag and the matching Up clears it. A missed Up leaves the flag
    /// set.
    /// </summary>
    public void OnRaceClickDown()
    {
        Debug.Log("race dwn");
        isMoveForward = true;
    }

    public void OnRaceClickUp()
    {
        isMoveForward = false;
        Debug.Log("race up");
    }

    public void OnBreakClickDown()
    {
        Debug.Log("break dwn");
        isMoveBackward = true;
    }

    public void OnBreakClickUp()
    {
        isMoveBackward = false;
        Debug.Log("break up");
    }

    public void OnRightClickDown()
    {
        Debug.Log("right down");
        isMoveRight = true;
    }

    public void OnRightClickUp()
    {
        Debug.Log("right up");
        isMoveRight = false;
    }

    public void OnLeftClickDown()
    {
        Debug.Log("left down");
        isMoveLeft = true;
    }

    public void OnLeftClickUp()
    {
        Debug.Log("left up");
        isMoveLeft = false;
    }

    /// <summary>
    /// Flips the static flag and the camera object together. Start resyncs the flag from the object
    /// after each load.
    /// </summary>
    public void OnRightCamdwn()
    {
        if (!isRightCamON)
        {
            isRightCamON = true;
            rightCam.gameObject.SetActive(true);
        }
        else if (isRightCamON)
        {
            rightCam.gameObject.SetActive(false);
            isRightCamON = false;
        }
    }

    public void OnLeftCamDown()
    {
        if (!isLeftCamON)
        {
            isLeftCamON = true;
            leftCam.gameObject.SetActive(true);
        }
        else if (isLeftCamON)
        {
            leftCam.gameObject.SetActive(false);
            isLeftCamON = false;
        }
    }

    public void OnBackCamDown()
    {
        if (!isBackCamON)
        {
            isBackCamON = true;
            BackCam.gameObject.SetActive(true);
        }
        else if (isBackCamON)
        {
            BackCam.gameObject.SetActive(false);
            isBackCamON = false;
        }
    }

}
