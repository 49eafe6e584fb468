/*
 * Button handlers for a ten-level picker. Each LevelN method sets StaticVariables.levelId to N,
 * then loads the GamePlayNew scene behind a loading screen, but only when N is within the stored
 * count of unlocked levels. When the level is locked nothing loads, but levelId keeps the chosen
 * value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionUI : MonoBehaviour {
    public GameObject LoadingScreen;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// All ten handlers have this shape and differ only in the number.
    /// </summary>
    public void Level1() {

        // levelId is assigned before the check, so pressing a locked level still changes it.
        StaticVariables.levelId = 1;
        {
            // The main menu stores 1 on a fresh install, so level 1 is always open.
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                // GamePlayNew is a different scene name from the GamePlay that the game
                // controller's restart buttons load.
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level2() {
        StaticVariables.levelId = 2;
        {
            // Levels 1 to N are open when N is stored: with 3 stored, Level2 loads and Level4 does
            // nothing visible.
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level3() {
        StaticVariables.levelId = 3;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level4() {
        StaticVariables.levelId = 4;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level5() {
        StaticVariables.levelId = 5;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level6() {
        StaticVariables.levelId = 6;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level7() {
        StaticVariables.levelId = 7;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level8() {
        StaticVariables.levelId = 8;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    public void Level9() {
        StaticVariables.levelId = 9;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }

    /// <summary>
    /// Needs a stored count of 10, the highest value LevelUnlock stores.
    /// </summary>
    public void Level10() {
        StaticVariables.levelId = 10;
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
            {
                LoadingScreen.SetActive(true);
                SceneManager.LoadScene("GamePlayNew");
            }
        }
    }
}
