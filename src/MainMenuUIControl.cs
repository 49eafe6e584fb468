using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuUIControl : MonoBehaviour {
	
	public GameObject Loading;

    // Use this for initialization
    void Start () {
		// Restores time in case the player left a paused level through the menu.
		Time.timeScale = 1;
		// A fresh install reads 0: level 1 is stored as the first unlocked level.
		if (PlayerPrefs.GetInt(StaticVariables.LevelPrefs) == 0) {
			PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 1);
		}
	
		Advertisements.Instance.ShowBanner(BannerPosition.TOP);
		
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Shows an interstitial before loading weapon selection.
    /// </summary>
    public void PlayButtonPressed () {
		Advertisements.Instance.ShowInterstitial();
        Loading.SetActive(true);
        SceneManager.LoadScene("WeaponSelection");
	}

    public void RateusButton () {
        Application.OpenURL(TestAds.rateUsLink());
    }

    public void MoreAppsButton () {
        Application.OpenURL(TestAds.moreAppsLink());
    }
}
