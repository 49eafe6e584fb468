using UnityEngine;
using UnityEngine.UI;


public class LevelLockControl : MonoBehaviour {
    public GameObject[] LockImages;
    public string[] LevelNames;
    public Text[] LevelNameTexts;
    int UnlockedLevels = 1;
    // Use this for initialization
    void Start () {

        Time.timeScale = 1;
        
            Advertisements.Instance.ShowBanner(BannerPosition.TOP);

        // The stored count of unlocked levels, at least 1 once the main menu has run.
        UnlockedLevels = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
        
        // Throws if the unlocked count exceeds LockImages.Length.
        for (int i = 0; i < UnlockedLevels; i++) {
			LockImages[i].SetActive(false);
		}

        // The interstitial is shown only once the player has progressed past the first level.
        if(UnlockedLevels > 1) {
            Advertisements.Instance.ShowInterstitial();
        }

        // LevelNames must be at least as long as LevelNameTexts.
        for (int i = 0; i < LevelNameTexts.Length; i++) {
            LevelNameTexts[i].text = LevelNames[i];
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
