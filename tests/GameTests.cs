/*
 * Plays the game end to end through Program.Load and Program.Run, then checks objects,
 * StaticVariables and PlayerPrefs. xUnit builds a new instance for each test, and its constructor
 * captures console output and resets the time scale, the stored level count, the cash and the
 * character and weapon ids. Printed returns that output and clears it, so each check sees only
 * what came after the previous read. StartLevel sets the unlocked count and the level id, then
 * loads GamePlay. Indexes, ActiveIndexes and Children turn object lists into index arrays for
 * short asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The game's state is static (StaticVariables, PlayerPrefs, the loaded scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and frame loop, clicking as a player would.
/// </summary>
public class GameTests {
	/// <summary>
	/// Collects everything written to the console, ad and LoadScene messages included, from the
	/// constructor on.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests () {
		Console.SetOut(output);
		// A test that pauses leaves timeScale at 0, which would make every later frame's deltaTime
		// zero.
		Time.timeScale = 1;
		// PlayerPrefs is static and outlives each test, so both keys go back to 0.
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 0);
		PlayerPrefs.SetInt(StaticVariables.Cash, 0);
		StaticVariables.CharachterId = 0;
		StaticVariables.WeaponId = 0;
	}

	static void Run (params string[] lines) {
		foreach (string line in lines) {
			Program.Run(line);
		}
	}

	/// <summary>
	/// Gives null when the loaded scene has no active object of that type.
	/// </summary>
	static T Find<T> () where T : Object {
		return (T) Object.FindObjectOfType(typeof(T));
	}

	/// <summary>
	/// Unlocks all ten levels unless told otherwise.
	/// </summary>
	static GameController StartLevel (int level, int unlocked = 10) {
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, unlocked);
		StaticVariables.levelId = level;
		Program.Load("GamePlay");
		return GameController.Instance;
	}

	static int[] Indexes<T> (IEnumerable<T> items, Func<T, bool> test) {
		// Keeps the indexes of items that pass, so active flags false, true, true give [1, 2].
		return items.Select((x, i) => test(x) ? i : -1).Where(i => i >= 0).ToArray();
	}

	static int[] ActiveIndexes (IEnumerable<GameObject> objects) {
		return Indexes(objects, g => g.activeSelf);
	}

	static IEnumerable<GameObject> Children (GameObject parent) {
		// Children come in the order they were parented, which in the built scene is level order.
		return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject);
	}

	string Printed () {
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	[Fact]
	public void MainMenuStoresLevelOneThenPlayAndStoreLinks () {
		// Starting from 0 lets the next assert show that loading the menu sets the time scale back
		// to 1.
		Time.timeScale = 0;
		Program.Load("MainMenu");
		Assert.Equal(1, Time.timeScale);
		// The constructor left LevelPrefs at 0; the menu raises it to 1, and later a stored 4
		// survives a reload.
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
		Assert.Contains("Ad: banner at TOP", Printed());
		Run("click MainMenuUIControl.RateusButton", "click MainMenuUIControl.MoreAppsButton");
		// Dropping carriage returns lets the expected "\n" match on any platform.
		Assert.Equal("OpenURL " + TestAds.rateUsLink() + "\nOpenURL " + TestAds.moreAppsLink() + "\n", Printed().Replace("\r", ""));
		// Found before the click because the scene change destroys the menu; its Loading object
		// can still be read afterwards.
		MainMenuUIControl menu = Find<MainMenuUIControl>();
		Run("click MainMenuUIControl.PlayButtonPressed");
		Assert.True(menu.Loading.activeSelf);
		Assert.StartsWith("Ad: interstitial", Printed());
		Assert.Equal("WeaponSelection", SceneManager.GetActiveScene().name);

		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 4);
		Program.Load("MainMenu");
		Assert.Equal(4, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
	}

	[Fact]
	public void LocksShowOnlyOnLockedLevels () {
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 3);
		Program.Load("WeaponSelection");
		LevelLockControl locks = Find<LevelLockControl>();
		// With 3 unlocked, the locks of levels 4 to 10, indexes 3 to 9, show.
		Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9 }, ActiveIndexes(locks.LockImages));
		Assert.Equal(locks.LevelNames, locks.LevelNameTexts.Select(t => t.text));
		Assert.Contains("Ad: interstitial", Printed());

		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 1);
		Program.Load("WeaponSelection");
		// With only level 1 unlocked, no interstitial is printed.
		Assert.DoesNotContain("Ad: interstitial", Printed());
	}

	[Fact]
	public void LevelButtonsOpenOnlyUnlockedLevels () {
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 2);
		Program.Load("WeaponSelection");
		LevelSelectionUIControl ui = Find<LevelSelectionUIControl>();
		GameObject[] panel = { ui.PlayButton, ui.BackButton, ui.WatchVideoButton, ui.CompletePreviousLevelToUnlockInst };
		Printed();
		// Level 3 is locked when 2 are unlocked: Play stores levelId 3 but loads nothing and shows
		// only the fourth entry, the unlock notice.
		Run("click LevelSelectionUI.Level3", "click LevelSelectionUIControl.PlayButtonPressed");
		Assert.Equal(3, StaticVariables.levelId);
		Assert.DoesNotContain("LoadScene", Printed());
		Assert.Equal(new[] { 3 }, ActiveIndexes(panel));
		Run("click LevelSelectionUIControl.CompletePreviousLevelInstOKPressed");
		Assert.Equal(new[] { 0, 1, 2 }, ActiveIndexes(panel));
		Run("click LevelSelectionUIControl.BackButtonPressed");
		Assert.Contains("LoadScene WeaponSelection", Printed());

		// An unlocked level's own button loads GamePlayNew, while the Play button loads GamePlay.
		Run("click LevelSelectionUI.Level2");
		Assert.Equal("GamePlayNew", SceneManager.GetActiveScene().name);
		Assert.Equal(2, StaticVariables.levelId);
		Program.Load("WeaponSelection");
		Run("click LevelSelectionUIControl.PlayButtonPressed");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LevelSetUpActivatesOnlyItsOwnLevel () {
		StaticVariables.WeaponId = 4;
		// Level 3 is index 2 throughout; WeaponId 4 must arm only the fifth gun.
		GameController game = StartLevel(3);
		Assert.Equal(new[] { 2 }, ActiveIndexes(game.LevelEnvironments));
		Assert.Equal(new[] { 2 }, ActiveIndexes(Children(game.LevelProps)));
		Assert.Equal(new[] { 2 }, ActiveIndexes(Children(game.LevelEnemies)));
		Assert.Equal(new[] { 2 }, ActiveIndexes(Children(game.LevelStartAnimations)));
		Assert.Equal(game.PlayerPositions[2].transform.position, game.FPSPlayer.transform.position);
		Assert.Equal(new[] { 4 }, Indexes(game.LevelGuns, g => g.GetComponent<WeaponBehavior>().haveWeapon));
		Assert.Equal(new[] { game.FirstObjectives[2], game.LiveObjTextsStart[2], game.CutSceneTexts[2] }, new[] { game.ObjectiveText.text, game.LiveObjText.text, game.CutSceneText.text });
		Assert.Equal(game.levelTarget[2].TotalEnemies, StaticVariables.TotalEnemyGuards);
	}

	[Fact]
	public void IntroEndsAfterItsWaitOrOnSkipThenObjectiveOkStartsTheLevel () {
		GameController game = StartLevel(1);
		// Level 1's wait is 2, so this plays 3.8 seconds: the intro still runs and the overlay
		// alpha must lie between 0.7 and 0.9.
		Run(FormattableString.Invariant($"wait {1 + game.AnimationWaits[0] + 0.8f}"));
		Assert.True(game.CurrentLevelStartAnimation.activeSelf);
		Assert.False(game.FPSCamera.GetComponent<SmoothMouseLook>().enabled);
		Assert.InRange(game.Fade.Overlay.color.a, 0.7f, 0.9f);
		Run("wait 0.4");
		Assert.False(game.CurrentLevelStartAnimation.activeSelf);
		Assert.True(game.ObjectivePanelFPS.activeSelf);
		Assert.True(game.FPSCamera.GetComponent<SmoothMouseLook>().enabled);
		Run("click GameController.OkButtonFPSObjectivePanel");
		Assert.False(game.ObjectivePanelFPS.activeSelf);
		Assert.True(game.FPSPlayerForBackSwitch.GetComponent<FPSRigidBodyWalker>().IsAutoSprint);
		Assert.False(game.FPSPlayerForBackSwitch.GetComponent<FPSPlayer>().zoomed);
		Run("wait 1");
		Assert.Equal(0, game.Fade.Overlay.color.a);

		game = StartLevel(2);
		// After the skip, the intro must end between 1.4 and 1.6 seconds later.
		Run("wait 1", "click GameController.AnimationSkipButtonPressed", "wait 1.4");
		Assert.True(game.CurrentLevelStartAnimation.activeSelf);
		Run("wait 0.2");
		Assert.False(game.CurrentLevelStartAnimation.activeSelf);
		Assert.True(game.ObjectivePanelFPS.activeSelf);
		Run("click GameController.OkButtonFPSObjectivePanel");
		// Level 2 ends with zoom on and auto-sprint off, the opposite of level 1.
		Assert.True(game.FPSPlayerForBackSwitch.GetComponent<FPSPlayer>().zoomed);
		Assert.False(game.FPSPlayerForBackSwitch.GetComponent<FPSRigidBodyWalker>().IsAutoSprint);
	}

	[Fact]
	public void KillsMoveThroughTheTasksAndTheLastCompletesTheLevel () {
		PlayerPrefs.SetInt(StaticVariables.Cash, 50);
		// Level 2 with 2 unlocked, so completing it raises LevelPrefs to 3; cash starts at 50.
		GameController game = StartLevel(2, 2);
		LevelTargets target = game.levelTarget[1];
		Run("click GameController.ActivateEnemies");
		foreach (GameObject enemy in Children(game.CurrentLevelEnemies)) {
			Assert.All(new Behaviour[] { enemy.GetComponent<NavMeshAgent>(), enemy.GetComponent<AudioSource>(), enemy.GetComponent<AI>(),
			enemy.GetComponent<CharacterDamage>(), enemy.GetComponent<NPCAttack>() }, b => Assert.True(b.enabled));
			Assert.True(enemy.transform.GetChild(2).gameObject.activeSelf);
		}
		// For each task but the last: kill its quota; at 1.9 s the next group is still inactive,
		// and by 2.1 s the player stands at this task's target and the next group is active.
		for (int task = 0; task < target.TaskEnemiesCounter.Length - 1; task++) {
			for (int kill = 0; kill < target.TaskEnemiesCounter[task]; kill++) {
				Run("click GameController.AllEnemyEliminatedCheck");
			}
			Run("wait 1.9");
			Assert.False(target.TaskEnemies[task + 1].activeSelf);
			Run("wait 0.2");
			Assert.Equal(target.TaskTargets[task].transform.position, game.FPSPlayerForBackSwitch.transform.position);
			Assert.True(target.TaskEnemies[task + 1].activeSelf);
		}
		// The last kill adds LevelAwardCash[1], 200, giving 250.
		Run("click GameController.AllEnemyEliminatedCheck", "wait 0.1");
		Assert.Equal(50 + game.LevelAwardCash[1], PlayerPrefs.GetInt(StaticVariables.Cash));
		Assert.Equal(3, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
		Assert.False(game.LevelCompleteDialog.activeSelf);
		// The dialogs appear only after a further delay.
		Run("wait 3");
		Assert.True(game.LevelCompleteDialog.activeSelf && game.RateUsDialog.activeSelf);

		// Level 1 with 3 unlocked must leave 3, and level 10 must leave 10: here the count neither
		// drops nor goes past ten.
		foreach (int level in new[] { 1, 10 }) {
			game = StartLevel(level, level == 1 ? 3 : 10);
			for (int kill = 0; kill < StaticVariables.TotalEnemyGuards; kill++) {
				Run("click GameController.AllEnemyEliminatedCheck");
			}
			Run("wait 0.1");
			Assert.Equal(level == 1 ? 3 : 10, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
		}
	}

	[Fact]
	public void TimeOutOrDeathFailsTheLevelButNotACompletedOne () {
		GameController game = StartLevel(1);
		// Level 1's TargetTime is 60, so this runs half a second past it once the objective is
		// dismissed.
		Run("wait 5", "click GameController.OkButtonFPSObjectivePanel", FormattableString.Invariant($"wait {game.TargetTime[0] + 0.5f}"));
		Assert.True(StaticVariables.FailedForTimeOver);
		Run("wait 5");
		Assert.True(game.LevelFailDialog.activeSelf);
		Assert.False(game.CurrentLevelEnemies.activeSelf);

		game = StartLevel(1);
		Run("wait 5", "click GameController.OkButtonFPSObjectivePanel", "click GameController.OnPlayerDead");
		// The timer must stop at death: the value read now is unchanged five seconds later.
		float timeLeft = game.TargetTime[0];
		Run("wait 5");
		Assert.Equal(timeLeft, game.TargetTime[0]);
		Assert.False(game.AnimationSkipButton.activeSelf);
		Assert.True(game.PlayerRagDoll.activeSelf);
		Assert.False(game.FPSPlayerForBackSwitch.activeSelf);
		Assert.True(game.LevelFailDialog.activeSelf);

		game = StartLevel(1);
		// Every guard is killed first, so the later death must not fail the level.
		for (int kill = 0; kill < StaticVariables.TotalEnemyGuards; kill++) {
			Run("click GameController.AllEnemyEliminatedCheck");
		}
		Run("click GameController.OnPlayerDead", "wait 5");
		Assert.False(StaticVariables.LevelFailed);
		Assert.False(game.LevelFailDialog.activeSelf);
		Assert.True(game.LevelCompleteDialog.activeSelf);
	}

	[Fact]
	public void HudShowsTheLevelAndCountsDownOnlyInPlay () {
		GameController game = StartLevel(1);
		// 125.7 s must show as "02:05", so the seconds shown are truncated; health 50 must fill
		// half the bar.
		game.TargetTime[0] = 125.7f;
		StaticVariables.PlayerHealth = 50;
		StaticVariables.AmmoText = "12/30";
		Run("wait 1");
		Assert.Equal(new[] { "01", "02:05", "12/30" }, new[] { game.LevelID.text, game.TimeTextFPS.text, game.AmmoText.text });
		Assert.Equal(0.5f, game.HealthBar.fillAmount);
		// The timer must not run before the objective is dismissed, and the fire, aim and reload
		// buttons stay hidden.
		Assert.Equal(125.7f, game.TargetTime[0]);
		Assert.Empty(ActiveIndexes(new[] { game.FireButton, game.AimButton, game.ReloadButton }));
		Run("wait 4", "click GameController.OkButtonFPSObjectivePanel", "wait 1");
		// One second of play must take one second off, checked to one decimal place.
		Assert.Equal(124.7f, game.TargetTime[0], 1);
		Assert.Equal(3, ActiveIndexes(new[] { game.FireButton, game.AimButton, game.ReloadButton }).Length);
		Run("click GameController.PauseButtonPressedFPS", "wait 1");
		// While paused, the timer must hold.
		Assert.Equal(124.7f, game.TargetTime[0], 1);
	}

	[Fact]
	public void PauseResumeRateUsAndTheEndButtons () {
		GameController game = StartLevel(1);
		Run("click GameController.PauseButtonPressedFPS");
		// Pausing sets timeScale to 0, so the frames that follow have zero deltaTime.
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.PauseScreenFPS.activeSelf);
		Printed();
		Run("click GameController.ResumeButtonPressedFPS");
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.PauseScreenFPS.activeSelf);
		Assert.Contains("Ad: banner at TOP", Printed());

		game.RateUsDialog.SetActive(true);
		Run("click GameController.RateUsDialogLaterPressed");
		Assert.False(game.RateUsDialog.activeSelf);
		game.RateUsDialog.SetActive(true);
		Run("click GameController.RateUsDialogRateUSPressed");
		Assert.False(game.RateUsDialog.activeSelf);
		Assert.Contains("OpenURL " + TestAds.rateUsLink(), Printed());

		// Each end button paired with the scene it must load; StartLevel rebuilds the level each
		// time.
		foreach (string[] end in new[] { new[] { "NextLevelButton", "WeaponSelection" }, new[] { "PauseRestartButton", "GamePlay" },
		new[] { "LevelFailRestart", "GamePlay" }, new[] { "LevelSuccessRestart", "GamePlay" }, new[] { "PauseHomeButton", "MainMenu" },
		new[] { "LevelFailHome", "MainMenu" }, new[] { "LevelSuccessHome", "MainMenu" } }) {
			StartLevel(1);
			Printed();
			Run("click GameController." + end[0]);
			// The NewLine suffix keeps "LoadScene GamePlay" from matching "LoadScene GamePlayNew".
			Assert.Contains("LoadScene " + end[1] + Environment.NewLine, Printed());
		}
		StartLevel(1);
		Run("click GameController.PauseButtonPressedFPS", "click GameController.PauseRestartButton");
		// Restarting from pause must set timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelAndCharacterIdsCycle () {
		StartLevel(10);
		// levelId must wrap from 10 to 1, and CharachterId from 4 to 1.
		Run("click GameController.ChangeLevelID");
		Assert.Equal(1, StaticVariables.levelId);
		Run("click GameController.ChangeLevelID");
		Assert.Equal(2, StaticVariables.levelId);
		StaticVariables.CharachterId = 3;
		Run("click GameController.ChangeCharacterID");
		Assert.Equal(4, StaticVariables.CharachterId);
		Run("click GameController.ChangeCharacterID");
		Assert.Equal(1, StaticVariables.CharachterId);
		Program.Load("WeaponSelection");
		InfoChange info = Find<InfoChange>();
		Assert.Equal(info.Names[1], info.Name.text);
	}

	[Fact]
	public void ArrowPointsAtTheTargetElseFinishElseHides () {
		StartLevel(1);
		GameObject arrow = Find<LookAt>().gameObject, target = GameObject.FindWithTag("Target");
		// A target straight along +x must give a yaw of 90, since LookAt takes Atan2(x, z).
		target.transform.position = new Vector3(10, 0, 0);
		Run("wait 0.1");
		Assert.Equal(90, arrow.transform.eulerAngles.y, 3);
		target.SetActive(false);
		GameObject finish = new GameObject("Finish") { tag = "Finish" };
		finish.transform.position = new Vector3(-10, 0, 0);
		Run("wait 0.1");
		// With the Target inactive, the Finish at −x must be used, giving (−90 + 360) % 360 = 270.
		Assert.Equal(270, arrow.transform.eulerAngles.y, 3);
		finish.SetActive(false);
		Run("wait 0.1");
		// With neither object active, the arrow must hide itself.
		Assert.False(arrow.activeSelf);
	}
}
