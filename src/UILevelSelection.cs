/*
 * Runs the level-selection screen. Start reads the saved unlock count, seeding 1 on first run, and
 * hides the Lock child of each unlocked entry. OnLevelClick highlights the clicked entry and, for
 * an unlocked level, saves its number and sets isLevelClicked. OnNextClick then loads that level's
 * scene, so Next stays idle until an unlocked level has been clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelSelection : MonoBehaviour {

    public GameObject levelsSelection;
    public int totalLevels;
    public bool isLevelClicked = false;
    public GameObject loadingScreen;
    private int unLockedLevels;
    public int levelNo;
    private int oldLevel = -1;

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so 0 means nothing was saved yet, and level 1 is
        // stored as unlocked.
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        if (unLockedLevels == 0)
        {
            PlayerPrefs.SetInt("unlockedLevels", 1);
        }

        // Read again so the field holds the seeded value of 1 on a first run.
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");

        // Child i is level i+1, and level 1 (child 0) is never locked. For example, unlockedLevels
        // 3 unlocks children 1 and 2, which are levels 2 and 3. Completing the last level saves one
        // more than totalLevels, so the loop stops at the last child.
        for (int i = 1; i < unLockedLevels && i < totalLevels; i++)
        {
            levelsSelection.transform.GetChild(i).FindChild("Lock").gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
    }
    public void OnLevelClick(int levelNo)
    {
        // levelNo is 1-based, so entry levelNo-1 is highlighted, even when that level is locked.
        levelsSelection.transform.GetChild(levelNo-1).FindChild("Selected").gameObject.SetActive(true);
        // Clicking a different level moves the highlight, and clicking the same one again leaves
        // it on.
        if(oldLevel == -1 || oldLevel != levelNo)
        {
            if(oldLevel > -1)
            {
                levelsSelection.transform.GetChild(oldLevel - 1).FindChild("Selected").gameObject.SetActive(false);
            }
            oldLevel = levelNo;
        }

        // Only unlocked levels are saved. A locked click clears isLevelClicked, so Next does
        // nothing.
        if (levelNo <= unLockedLevels)
        {
            isLevelClicked = true;
            PlayerPrefs.SetInt("levelNumber", levelNo);
        }
        else
        {
            isLevelClicked = false;
        }
    }

    public void OnNextClick()
    {
        if (isLevelClicked)
        {
            // Cleared first so a second Next press does not load again.
            isLevelClicked = false;
            loadingScreen.SetActive(true);
            levelNo = PlayerPrefs.GetInt("levelNumber");
            // Other scenes set timeScale to 0 on pause, completion or failure, so normal time is
            // restored before loading.
            Time.timeScale = 1;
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
                Time.timeScale = 1;
                Application.LoadLevel("Level3");
            }
            else if (levelNo == 4)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Level4");
            }
            else if (levelNo == 5)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Level5");
            }
            else if (levelNo == 6)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Level6");
            }
            else if (levelNo == 7)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Level7");
            }
            else if (levelNo == 8)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Level8");
            }
            else if (levelNo == 9)
            {
                Time.timeScale = 1;
                Application.LoadLevel("Level9");
            }
            else if (levelNo == 10)
            {
                Application.LoadLevel("Level10");
            }
        }
    }

    public void OnBackClick()
    {
        Application.LoadLevel("UIMainMenu");
    }

    public void OnImageClicked()
    {
        Debug.Log("I am Clicked");
    }
}
