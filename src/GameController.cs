/*
 * Runs one gameplay level chosen by StaticVariables.levelId. Awake keeps only that level's
 * environment, then uses the index levelId - 1 to pick its start animation, player position,
 * briefing clips, props and enemy group from parallel arrays and child lists. Start plays the
 * intro coroutine, which the skip button can replace. Each frame Update refreshes the HUD and
 * counts down the level's TargetTime, then checks for failure (time run out, or death) and for
 * success (every guard killed); StaticVariables flags make each of these run once. Kills reported
 * through AllEnemyEliminatedCheck move the player through the level's LevelTargets tasks, and the
 * buttons reload scenes or pause through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	[Header ("Testing Level ID:")]
	[Tooltip ("Level Id, Only to Test in Unity Editor.")]
	[Range (1, 10)]
	public int TestingLevel_Id;

	public enum SelectWeapon { Gun, ShotGun, MP5, AK47, M4, Sniper }

	public SelectWeapon TestingWeapon;

    /// <summary>
    /// One entry per level, indexed by levelId - 1; AllEnemyEliminatedCheck and WaitForNextPosition
    /// read and advance its task counters during play.
    /// </summary>
    public LevelTargets[] levelTarget;

	/// <summary>
	/// Indexed by levelId - 1, so Awake needs LevelEnvironments and PlayerPositions to have an
	/// entry for the current level.
	/// </summary>
	public GameObject[] LevelEnvironments, PlayerPositions, FPSControls;

	public GameObject FPSPlayer, FPSPlayerForBackSwitch, FPSCamera;

	/// <summary>
	/// Remaining seconds per level, indexed by levelId - 1. DisplayRightUI subtracts frame time
	/// from the current entry, and LevelFailCheck fails the level once it is 0 or less.
	/// </summary>
	public float[] TargetTime;

	/// <summary>
	/// Cash added to the stored total when the level at index levelId - 1 is completed.
	/// </summary>
	public int[] LevelAwardCash;

	public Image HealthBar;
	private int EnemyCounter;
	/// <summary>
	/// Each of the first three is a parent whose child at index levelId - 1 holds that level's
	/// props, start animation or enemy group; ChangeLevelID also uses LevelProps' child count as
	/// the number of levels.
	/// </summary>
	public GameObject LevelProps, LevelStartAnimations, LevelEnemies, EndAnimation, Loading;

	[HideInInspector]
	public GameObject CurrentLevelProp, CurrentLevelStartAnimation, CurrentLevelEnemies;

	public GameObject LevelCompleteDialog, LevelFailDialog, MissionBriefPanel, CutSceneBorder, RateUsDialog, SwitchInst,
	CutSceneInst, HackingTerminalInst, PauseScreenFPS, ObjectivePanelFPS, PlayerRagDoll, KillCounter, HealthPanel, AmmoPanel,
	TimePanelFPS, CashPanelFPS, TimerSniperFPS, LiveInstPanel, PauseButton;

	public Text ObjectiveText, LiveObjText, MissionBriefText, CutSceneText, LevelNo, LevelNoMissionBriefText, CarID, CharacterID, LevelID, HealthText, AmmoText, ObjectiveTextFPS, TimeTextFPS, TimeTextSniperFPS;

	public Fading Fade;

	private FPSRigidBodyWalker FPSWalkerComponent;

	public string[] CutSceneTexts, FirstObjectives, AllGuardsEliminatedTexts, LiveObjTextsStart, LiveObjTextEnemyEliminated;

	bool ForOnce, ForOnceOnly;

	public GameObject FireButton, AimButton, ReloadButton;

	public GameObject[] LevelGuns;

	public GameObject AnimationSkipButton;

	[Space (20)]
	public AudioSource AudioMBSource_B;

	/// <summary>
	/// Awake picks one clip from each array at index levelId - 1; PlayMissionBriefing_B plays the
	/// second one.
	/// </summary>
	public AudioClip[] AudioBriefings, AudioBriefings_B;
	AudioClip AudioMissionBriefing, AudioMissionBriefing_B;
	public AudioSource BGMusic;

	/// <summary>
	/// Seconds the intro animation runs for each level, waited after the first one-second pause in
	/// LevelStartCoRoutine.
	/// </summary>
	public float[] AnimationWaits, AnimationWaitsEnd;

	[Space (20)]
	public GameObject MrPresident;

	private static GameController instance;

	/// <summary>
	/// Found by the object name "GameController" on first use and then cached. Unity's overloaded
	/// null check treats a destroyed component as null, so after a scene reload the lookup runs
	/// again.
	/// </summary>
	public static GameController Instance {
		get {
			if (instance == null) {
				instance = GameObject.Find ("GameController").GetComponent<GameController> ();
			}
			return instance;
		}
	}

    /// <summary>
    /// All environments are hidden first, so only the current level's stays active. Every level
    /// lookup here reads levelId before StaticVariables.Reset runs, and ActivateLevel runs after
    /// Reset, so TotalEnemyGuards ends with this level's value.
    /// </summary>
    void Awake() {

        for (int i = 0; i < LevelEnvironments.Length; i++) {
            LevelEnvironments[i].SetActive(false);
        }
		SetAnimations ();
        // Level 3, for example, shows LevelEnvironments[2].
        LevelEnvironments[StaticVariables.levelId - 1].SetActive(true);
		ActivatePlayer();
		SetStartingObjectiveText();
        AudioMissionBriefing = AudioBriefings[StaticVariables.levelId - 1];
        AudioMissionBriefing_B = AudioBriefings_B[StaticVariables.levelId - 1];
		StaticVariables.Reset();
		ActivateLevel();

	}
	/// <summary>
	/// Time.timeScale is reset because the pause buttons set it to 0 and the home and restart
	/// buttons load scenes without restoring it. The walker lookup here must come before any call
	/// to WaitForNextPosition or OkButtonFPSObjectivePanel.
	/// </summary>
	void Start () {

		Time.timeScale = 1;
		FPSWalkerComponent = FPSPlayerForBackSwitch.GetComponent<FPSRigidBodyWalker>();
		StartCoroutine(LevelStartCoRoutine());
	}

	/// <summary>
	/// Shows the start animation with mouse look off and the cutscene text after 1 second. It then
	/// waits the level's AnimationWaits entry and fades out for 1 second, before restoring the view
	/// and opening the objective panel. With an entry of 5, the player gets the view back about 7
	/// seconds after Start.
	/// </summary>
	IEnumerator LevelStartCoRoutine () {
        // While AnimationON is set, DisplayRightUI shows the skip button, shrinks the camera's far
        // plane and stops the level timer.
        StaticVariables.AnimationON = true;

		CurrentLevelStartAnimation.SetActive(true);
		FPSCamera.GetComponent<SmoothMouseLook>().enabled = false;
		yield return new WaitForSeconds(1);
		CutSceneInst.SetActive(true);

		yield return new WaitForSeconds(AnimationWaits[StaticVariables.levelId - 1]);
		Fade.BeginFade(1);
		yield return new WaitForSeconds(1f);
        StaticVariables.AnimationON = false;
		CurrentLevelStartAnimation.SetActive(false);
		FPSCamera.GetComponent<SmoothMouseLook>().enabled = true;
		CutSceneInst.SetActive(false);
		ObjectivePanelFPS.SetActive(true);
		Fade.BeginFade(-1);

	}

	/// <summary>
	/// Stopping LevelStartCoRoutine at whichever wait it is in keeps its later steps from fading or
	/// toggling objects after the skip sequence has already done so.
	/// </summary>
	public void AnimationSkipButtonPressed () {

		StaticVariables.CoRoutineStopped = true;
		StopAllCoroutines();
		StartCoroutine(AnimationSkipCoRoutine());
	}

	/// <summary>
	/// Ends the intro the same way LevelStartCoRoutine does, but after a 1.5 second fade instead of
	/// the animation wait.
	/// </summary>
	IEnumerator AnimationSkipCoRoutine () {
		Fade.BeginFade(1);
		yield return new WaitForSeconds(1.5f);
		CurrentLevelStartAnimation.SetActive(false);
		FPSCamera.GetComponent<SmoothMouseLook>().enabled = true;
		CutSceneInst.SetActive(false);
        StaticVariables.AnimationON = false;
        ObjectivePanelFPS.SetActive(true);
        Fade.BeginFade(-1);
	}

	/// <summary>
	/// Turns on the enemy components of the first TotalEnemyGuards children of the current enemy
	/// group. Each of those children needs all five components and at least three children of its
	/// own, since child index 2 is activated.
	/// </summary>
	public void ActivateEnemies () {

		for (int i = 0; i < StaticVariables.TotalEnemyGuards; i++) {
			CurrentLevelEnemies.transform.GetChild(i).gameObject.GetComponent<NavMeshAgent>().enabled = true;
			CurrentLevelEnemies.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = true;
			CurrentLevelEnemies.transform.GetChild(i).gameObject.GetComponent<AI>().enabled = true;
			CurrentLevelEnemies.transform.GetChild(i).gameObject.GetComponent<CharacterDamage>().enabled = true;
			CurrentLevelEnemies.transform.GetChild(i).gameObject.GetComponent<NPCAttack>().enabled = true;
			CurrentLevelEnemies.transform.GetChild(i).GetChild(2).gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// The HUD refresh runs first, so LevelFailCheck sees the timer decrement made in the same
	/// frame.
	/// </summary>
	void Update () {
		DisplayRightUI();
		LevelFailCheck();
		LevelSuccessCheck();
	}
	/// <summary>
	/// Called once per killed guard. The last guard sets LevelComplete; otherwise, once the current
	/// task's kills reach its target in TaskEnemiesCounter, the player moves on. With
	/// TaskEnemiesCounter {2, 3} and TotalEnemies 5, the second kill meets task 0's target and
	/// starts WaitForNextPosition, and the fifth kill completes the level.
	/// </summary>
	public void AllEnemyEliminatedCheck () {
            
		StaticVariables.KilledEnemyGuards++;
        levelTarget[StaticVariables.levelId - 1].CurrentTaskEnemyCounter++;
        if (StaticVariables.TotalEnemyGuards == StaticVariables.KilledEnemyGuards) {
			StaticVariables.LevelComplete = true;
			StartCoroutine(WaitForNextPosition());
		} else if (levelTarget[StaticVariables.levelId - 1].TaskEnemiesCounter[levelTarget[StaticVariables.levelId - 1].TaskCounter] == levelTarget[StaticVariables.levelId - 1].CurrentTaskEnemyCounter) {
            Debug.Log("For next task");
            StartCoroutine(WaitForNextPosition());
        }
            
    }

	/// <summary>
	/// Pauses 2 seconds with the fire controls and mouse look off. It then moves the player to the
	/// finished task's TaskTargets point and turns the view to that point's yaw, advances
	/// TaskCounter and, unless the level is complete, activates the next task's TaskEnemies entry.
	/// TaskTargets is read at the finished task's index and TaskEnemies at the next one's.
	/// </summary>
	IEnumerator WaitForNextPosition () {
		ControllsOff();
		FPSCamera.GetComponent<SmoothMouseLook>().enabled = false;
		FPSCamera.transform.GetChild(0).gameObject.GetComponent<CameraControl>().IsPlayerRotate = true;
		yield return new WaitForSeconds(2);
        FPSPlayerForBackSwitch.transform.position = levelTarget[StaticVariables.levelId - 1].TaskTargets[levelTarget[StaticVariables.levelId - 1].TaskCounter].transform.position;
        FPSCamera.GetComponent<SmoothMouseLook>().rotationX = levelTarget[StaticVariables.levelId - 1].TaskTargets[levelTarget[StaticVariables.levelId - 1].TaskCounter].transform.eulerAngles.y;

		FPSWalkerComponent.IsAutoSprint = true;
        levelTarget[StaticVariables.levelId - 1].TaskCounter++;
		if (!StaticVariables.LevelComplete) {
            levelTarget[StaticVariables.levelId - 1].TaskEnemies[levelTarget[StaticVariables.levelId - 1].TaskCounter].gameObject.SetActive(true);
		}
        // The count starts again from zero for the new task; kills counted before this line,
        // including any during the 2 second wait, are not carried over.
        levelTarget[StaticVariables.levelId - 1].CurrentTaskEnemyCounter = 0;
	}
	/// <summary>
	/// Plays the level's second briefing clip as a one-shot on AudioMBSource_B, one second after it
	/// starts.
	/// </summary>
	IEnumerator PlayMissionBriefing_B () {

		yield return new WaitForSeconds(1);
		AudioMBSource_B.PlayOneShot(AudioMissionBriefing_B);
	}
	public void ParkingCounterIncrement () {
		StaticVariables.ParkingCounter++;
    }

	/// <summary>
	/// After 2 seconds, sets LevelComplete unless the level failed in the meantime;
	/// LevelSuccessCheck picks the flag up on the next frame.
	/// </summary>
	IEnumerator FPSLevelCompleteSub () {
        yield return new WaitForSeconds(2f);
		if (!StaticVariables.LevelFailed) {
			StaticVariables.LevelComplete = true;
		}
		
	}

	/// <summary>
	/// Closing the objective panel lets DisplayRightUI restart the timer and controls. Levels 1, 6
	/// and 8 start with auto-sprint, and all other levels start zoomed in.
	/// </summary>
	public void OkButtonFPSObjectivePanel () {
		if (StaticVariables.levelId == 1 || StaticVariables.levelId == 6 || StaticVariables.levelId == 8) {
			FPSWalkerComponent.IsAutoSprint = true;
		}   else {
			FPSPlayerForBackSwitch.GetComponent<FPSPlayer>().zoomed = true;
		}
		ObjectivePanelFPS.SetActive(false);
	}

	/// <summary>
	/// Wraps to 1 after the last level. With 10 children under LevelProps, 10 becomes 1 and 4
	/// becomes 5.
	/// </summary>
	public void ChangeLevelID () {
        if (StaticVariables.levelId == LevelProps.transform.GetChildCount()) {
			StaticVariables.levelId = 1;
		}    else {
			StaticVariables.levelId++;
		}
	}
    
	/// <summary>
	/// Cycles 1 to 4: after 4 comes 1, through 0 for a moment within the call. A starting 0 becomes 1.
	/// </summary>
	public void ChangeCharacterID () {

		if(StaticVariables.CharachterId == 4) {
			StaticVariables.CharachterId = 0;
		}
		
		if (StaticVariables.CharachterId < 4)
		{
			StaticVariables.CharachterId++;
		}
	}


	public void ChangeCarID () {

	}
	/// <summary>
	/// Places the ragdoll and the end animation at the player's and camera's positions, then raises
	/// PlayerDead and AnimationON. A death after LevelComplete does not mark the level failed.
	/// </summary>
	public void OnPlayerDead () {
		FPSCamera.transform.GetChild(0).GetComponent<CameraControl>().thirdPersonActive = false;
		EndAnimation.transform.position = FPSCamera.transform.position;
		PlayerRagDoll.transform.position = FPSPlayerForBackSwitch.transform.position;
		PlayerRagDoll.SetActive(true);
		EndAnimation.SetActive(true);
		StaticVariables.PlayerDead = true;
        StaticVariables.AnimationON = true;
		if (!StaticVariables.LevelComplete) {
			StaticVariables.LevelFailed = true;
		}
	}

	/// <summary>
	/// Two stages, each run once thanks to a latch flag. A timeout marks the level failed and makes
	/// the player invulnerable. Then any failure on a level that is not complete starts
	/// LevelFailSub and hides the HUD.
	/// </summary>
	public void LevelFailCheck () {
        if(TargetTime[StaticVariables.levelId - 1] <=0 && !StaticVariables.LevelComplete && !StaticVariables.OneTime3 ) {
            StaticVariables.LevelFailed = true;
            StaticVariables.FailedForTimeOver = true;
            FPSPlayerForBackSwitch.GetComponent<FPSPlayer>().invulnerable = true;
            StaticVariables.OneTime3 = true;
        }
        if (StaticVariables.LevelFailed && !StaticVariables.LevelComplete && !StaticVariables.OneTime2)
        {
            StartCoroutine(LevelFailSub());
            CommonControlsFPSOFF();
            StaticVariables.OneTime2 = true;
        }
	}

	/// <summary>
	/// Three seconds after failure, fades out for 1.5 seconds, hides the dead player or, on a
	/// timeout, the enemies, then fades back in on the fail dialog.
	/// </summary>
	IEnumerator LevelFailSub () {
		yield return new WaitForSeconds(3);
		Fade.BeginFade(1);
		yield return new WaitForSeconds(1.5f);
		if (StaticVariables.PlayerDead) {
			FPSPlayerForBackSwitch.SetActive(false);
		}
		if (StaticVariables.FailedForTimeOver) {
			CurrentLevelEnemies.SetActive(false);
		}
		Fade.BeginFade(-1);
		LevelFailDialog.SetActive(true);
		Advertisements.Instance.HideBanner();

	}

	/// <summary>
	/// OneTime makes this run once per level: cash and unlock progress are saved at once, and the
	/// dialogs appear 3 seconds later.
	/// </summary>
	public void LevelSuccessCheck () {
		if (StaticVariables.LevelComplete && !StaticVariables.OneTime) {
			AwardCash();
			LevelUnlock();
			StartCoroutine(LevelCompleteSubFPS());
			StaticVariables.OneTime = true;
		}
	}

	IEnumerator LevelCompleteSubFPS () {
		yield return new WaitForSeconds(3);
		LevelCompleteDialog.SetActive(true);
		RateUsDialog.SetActive(true);
		Advertisements.Instance.HideBanner();
	}

	/// <summary>
	/// Raises the stored count of unlocked levels only when the level just completed is the highest
	/// one unlocked and is below 10. Finishing level 4 with 4 stored stores 5; replaying level 2
	/// with 4 stored changes nothing; finishing level 10 leaves 10.
	/// </summary>
	public void LevelUnlock () {
        if (StaticVariables.levelId == PlayerPrefs.GetInt(StaticVariables.LevelPrefs)) {
			if (StaticVariables.levelId < 10) {
				PlayerPrefs.SetInt(StaticVariables.LevelPrefs, PlayerPrefs.GetInt(StaticVariables.LevelPrefs) + 1);
			}
		}
	}
    
	/// <summary>
	/// Formats as mm:ss; 125.7 gives 125 whole seconds, 2 minutes and 5.7 % 60 truncated to 5, so
	/// "02:05".
	/// </summary>
	string ToClockMinutesSeconds(float seconds) {

		int intSeconds = (int) seconds;
		int minutes = intSeconds / 60;
		return ToDualDigit(minutes) + ":" + ToDualDigit((int) (seconds % 60));

	}
	/// <summary>
	/// Leaves out the seconds when they are zero: 120 gives "02Minutes", 125 gives "02Min, 05Sec".
	/// </summary>
	string ToMinutesSeconds(float seconds) {

		int intSeconds = (int) seconds;
		int minutes = intSeconds / 60;
        if (!ToDualDigit((int) (seconds % 60)).Equals("00")) {
            return ToDualDigit(minutes) + "Min, " + ToDualDigit((int) (seconds % 60)) + "Sec";
		} else {
            return ToDualDigit(minutes) + "Minutes";
		}
    }

	/// <summary>
	/// Pads 0 to 9 with a leading zero; 10 and above stay as they are, so 125 stays "125".
	/// </summary>
	string ToDualDigit(int value) {

		return (value < 10) ? ("0" + value) : ("" + value);
	}

    /// <summary>
    /// Must run before LevelStartCoRoutine and DisplayRightUI, which both use
    /// CurrentLevelStartAnimation.
    /// </summary>
    public void SetAnimations() {
		CurrentLevelStartAnimation = LevelStartAnimations.transform.GetChild(StaticVariables.levelId - 1).gameObject;
	}

	public void DisplayRightUI () {
        LevelID.text = ToDualDigit(StaticVariables.levelId);
		if (StaticVariables.AnimationON) {
			// The skip button is for the intro alone: skipping stops every coroutine, and a death's
			// fail sequence with it.
			AnimationSkipButton.SetActive(!StaticVariables.PlayerDead);
			// The far plane of the child camera is 1 while an animation plays and 400 otherwise.
			FPSCamera.transform.GetChild(0).GetComponent<Camera>().farClipPlane = 1;
		}   else {
			AnimationSkipButton.SetActive(false);
			FPSCamera.transform.GetChild(0).GetComponent<Camera>().farClipPlane = 400;
		}

		HealthBar.fillAmount = StaticVariables.PlayerHealth / 100;
		HealthText.text = StaticVariables.PlayerHealth.ToString();
		AmmoText.text = StaticVariables.AmmoText;
        TimeTextFPS.text = ToClockMinutesSeconds(TargetTime[StaticVariables.levelId - 1]);
        TimeTextSniperFPS.text = ToClockMinutesSeconds(TargetTime[StaticVariables.levelId - 1]);

        // Gameplay counts as running only while none of the seven panels is active. The timer then
        // ticks unless an animation plays, and the controls come back unless the level is
        // complete.
        if (!MissionBriefPanel.activeInHierarchy && !LevelCompleteDialog.activeInHierarchy && !LevelFailDialog.activeInHierarchy
		&& !RateUsDialog.activeInHierarchy && !CurrentLevelStartAnimation.activeInHierarchy && !PauseScreenFPS.activeInHierarchy &&
		!ObjectivePanelFPS.activeInHierarchy) {

            if (!StaticVariables.AnimationON) {

                // Counts down in scaled time; at 60 frames per second each frame takes off about
                // 0.0167 seconds.
                TargetTime[StaticVariables.levelId - 1] -= Time.deltaTime;
            }
            
			StaticVariables.Paused = false;
			if (!StaticVariables.LevelComplete) {
				ControllsOn();
				CommonControlsFPSON();
				CutSceneBorder.SetActive(false);
			}
		} else if (MissionBriefPanel.activeInHierarchy || LevelCompleteDialog.activeInHierarchy || LevelFailDialog.activeInHierarchy ||
		RateUsDialog.activeInHierarchy || CurrentLevelStartAnimation.activeInHierarchy ||  PauseScreenFPS.activeInHierarchy || ObjectivePanelFPS.activeInHierarchy) {
			// This condition is the exact negation of the one above, so every frame sets Paused
			// one way or the other and keeps the controls hidden while any panel is open.
			StaticVariables.Paused = true;
			ControllsOff();
			CommonControlsFPSOFF();
			// The cutscene border frames only the intro and the end dialogs.
			if (CurrentLevelStartAnimation.activeInHierarchy ||
			LevelCompleteDialog.activeInHierarchy || LevelFailDialog.activeInHierarchy) {
				CutSceneBorder.SetActive(true);
			} else {
				CutSceneBorder.SetActive(false);
			}
		}

	}

	public void CommonControlsFPSON () {
		LiveInstPanel.SetActive(true);
		KillCounter.SetActive(true);
		HealthPanel.SetActive(true);
		AmmoPanel.SetActive(true);
		TimePanelFPS.SetActive(true);
		CashPanelFPS.SetActive(true);
		PauseButton.SetActive(true);
	}

	/// <summary>
	/// Unlike CommonControlsFPSON, this also hides TimerSniperFPS.
	/// </summary>
	public void CommonControlsFPSOFF () {
		LiveInstPanel.SetActive(false);
		TimerSniperFPS.SetActive(false);
		TimePanelFPS.SetActive(false);
		CashPanelFPS.SetActive(false);
		KillCounter.SetActive(false);
		HealthPanel.SetActive(false);
		AmmoPanel.SetActive(false);
		PauseButton.SetActive(false);
	}

	/// <summary>
	/// PlayerPrefs.GetInt reads a missing key as 0, so the first award stores just this level's
	/// LevelAwardCash value.
	/// </summary>
	public void AwardCash () {
        PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + LevelAwardCash[StaticVariables.levelId - 1]);
	}

	/// <summary>
	/// TotalEnemyGuards is the value AllEnemyEliminatedCheck compares the kill count against, and
	/// the number of children ActivateEnemies goes through.
	/// </summary>
	public void ActivateLevel () {
        CurrentLevelProp = LevelProps.transform.GetChild(StaticVariables.levelId - 1).gameObject;
        CurrentLevelProp.SetActive(true);
        CurrentLevelEnemies = LevelEnemies.transform.GetChild(StaticVariables.levelId - 1).gameObject;
        CurrentLevelEnemies.SetActive(true);

        StaticVariables.TotalEnemyGuards = levelTarget[StaticVariables.levelId - 1].TotalEnemies;

    }

    /// <summary>
    /// WeaponId indexes LevelGuns directly, starting from 0, unlike levelId.
    /// </summary>
    public void ActivatePlayer () {
        FPSPlayer.transform.position = PlayerPositions[StaticVariables.levelId - 1].transform.position;
        FPSPlayer.transform.rotation = PlayerPositions[StaticVariables.levelId - 1].transform.rotation;
        LevelGuns[StaticVariables.WeaponId].GetComponent<WeaponBehavior>().haveWeapon = true;
        Debug.Log("Inside Setting Player Position.");
    }

	public void SetStartingObjectiveText () {
        ObjectiveText.text = FirstObjectives[StaticVariables.levelId - 1];
        LiveObjText.text = LiveObjTextsStart[StaticVariables.levelId - 1];
        CutSceneText.text = CutSceneTexts[StaticVariables.levelId - 1];
        LevelNo.text = ToDualDigit(StaticVariables.levelId);
        LevelNoMissionBriefText.text = ToDualDigit(StaticVariables.levelId);
	}

	public void MissionBriefPanelOkButton () {
		MissionBriefPanel.SetActive(false);
	}

	public void OkButton () {
	}

	public void ControllsOff () {
		FireButton.SetActive(false);
		AimButton.SetActive(false);
		ReloadButton.SetActive(false);
	}

	public void ControllsOn () {
		FireButton.SetActive(true);
		AimButton.SetActive(true);
		ReloadButton.SetActive(true);
	}

	public void RateUsDialogLaterPressed () {
		RateUsDialog.SetActive(false);
	}

	public void RateUsDialogRateUSPressed () {
		Application.OpenURL(TestAds.rateUsLink());
		RateUsDialog.SetActive(false);
    }

	/// <summary>
	/// Goes back to weapon selection rather than loading the next level directly.
	/// </summary>
	public void NextLevelButton () {
		Loading.SetActive(true);
        Advertisements.Instance.ShowInterstitial();
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("WeaponSelection");
	}

	public void PauseHomeButton () {
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("MainMenu");
	}

	/// <summary>
	/// Reloads the GamePlay scene; every scene change in this class sets ReStarted first.
	/// </summary>
	public void PauseRestartButton () {
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("GamePlay");
	}

	public void LevelFailRestart () {
        Advertisements.Instance.ShowInterstitial();
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("GamePlay");
	}
	public void LevelFailHome () {
        Advertisements.Instance.ShowInterstitial();
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("MainMenu");
	}

	public void LevelSuccessRestart () {
        Advertisements.Instance.ShowInterstitial();
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("GamePlay");
	}

	public void LevelSuccessHome () {
        Advertisements.Instance.ShowInterstitial();
		StaticVariables.ReStarted = true;
		SceneManager.LoadScene("MainMenu");
	}

	public void PauseButtonPressed () {
        Advertisements.Instance.ShowInterstitial();
		Time.timeScale = 0;
	}

	/// <summary>
	/// A timeScale of 0 freezes WaitForSeconds coroutines and the level timer until a resume sets
	/// it back to 1.
	/// </summary>
	public void PauseButtonPressedFPS () {
        Advertisements.Instance.ShowInterstitial();
		Time.timeScale = 0;
		PauseScreenFPS.SetActive(true);
		Advertisements.Instance.HideBanner();
	}

	/// <summary>
	/// Restores the time scale and the top banner that PauseButtonPressedFPS hid.
	/// </summary>
	public void ResumeButtonPressedFPS () {
		Time.timeScale = 1;
		PauseScreenFPS.SetActive(false);
		Advertisements.Instance.ShowBanner(BannerPosition.TOP);
	}

	public void ResumeButtonPressed () {
		Time.timeScale = 1;
	}

	IEnumerator Wait() {

		yield return new WaitForSeconds(2);
	}
}
