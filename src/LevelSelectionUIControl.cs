/*
 * Handles a level screen's buttons. Play loads GamePlay for the levelId that is already set if
 * that level is unlocked; otherwise it swaps the play, back and video buttons for a notice, whose
 * OK button brings them back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionUIControl : MonoBehaviour {

	public GameObject LoadingScreen, CompletePreviousLevelToUnlockInst, BackButton, WatchVideoButton, PlayButton, LevelWeapons;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Reads levelId as set before this screen; nothing here chooses the level.
	/// </summary>
	public void PlayButtonPressed () {

		if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs)) {
			LevelWeapons.SetActive(false);
			LoadingScreen.SetActive(true);
			SceneManager.LoadScene("GamePlay");
		} else {
			PlayButton.SetActive(false);
			BackButton.SetActive(false);
			WatchVideoButton.SetActive(false);
			CompletePreviousLevelToUnlockInst.SetActive(true);
		}
    }

	public void CompletePreviousLevelInstOKPressed () {
		PlayButton.SetActive(true);
		BackButton.SetActive(true);
		WatchVideoButton.SetActive(true);
		CompletePreviousLevelToUnlockInst.SetActive(false);
    }

    public void BackButtonPressed () {
        LoadingScreen.SetActive(true);
        SceneManager.LoadScene("WeaponSelection");
    }
}
