/*
 * Runs the game without a player: the static constructor gives SceneManager the Build callback,
 * and Main loads the main menu, then passes each line of standard input to Run. Load only asks for
 * a scene. EndFrame swaps that scene in, which calls Build to create its objects in code, and then
 * plays one frame so Awake, Start and the first Update run before any command. Click finds a
 * component by its type name through reflection and invokes one of its parameterless methods, as a
 * button would. Fill gives a component plain objects for its empty UI fields, and the ones named
 * in Hidden start inactive.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's start. It plays Unity's part: builds each scene in code from the game's own components,
/// plays frames and clicks buttons, from commands read on standard input, one a line.
/// </summary>
public static class Program {
	// The objects that a scene holds hidden at its start.
	static readonly string[] Hidden = { "Loading", "LoadingScreen", "CompletePreviousLevelToUnlockInst", "LevelCompleteDialog",
	"LevelFailDialog", "MissionBriefPanel", "RateUsDialog", "PauseScreenFPS", "ObjectivePanelFPS", "PlayerRagDoll", "EndAnimation", "CutSceneInst" };

	/// <summary>
	/// Runs before the first use of Program, whether from Main or a test calling Load, so every
	/// SceneManager.EndFrame has a builder for the scene it switches to.
	/// </summary>
	static Program () {
		SceneManager.Builder = Build;
	}

	public static void Main () {
		Load("MainMenu");
		string line;
		// Stops at end of input, when ReadLine returns null; blank lines reach Run, which ignores
		// them.
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	public static void Load (string scene) {
		SceneManager.LoadScene(scene);
		EndFrame();
	}

	// Loads the scene asked for, and plays its first frame: in Unity, frames run before any click.
	static void EndFrame () {
		// Returns false when no scene was asked for, so a click that loads nothing plays no extra
		// frame.
		if (SceneManager.EndFrame()) {
			// Round((1/30) / (1/30)) gives a count of 1, so exactly one frame plays.
			Frames.Play(1 / 30f, 1 / 30f);
		}
	}

	/// <summary>
	/// click TYPE.METHOD, wait SECONDS or show.
	/// </summary>
	public static void Run (string line) {
		// RemoveEmptyEntries makes repeated spaces harmless and leaves a blank line with no words,
		// so it passes through every branch silently.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 2 && words[0] == "click" && words[1].Contains('.')) {
			Click(words[1]);
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Frames.Play(seconds, 1 / 30f);
		} else if (words.Length == 1 && words[0] == "show") {
			Show();
		} else if (words.Length > 0) {
			Console.WriteLine("Unknown command: " + line + " (click TYPE.METHOD, wait SECONDS or show)");
		}
	}

	// As a UI button's OnClick: calls the method on the component in the loaded scene, and the scene
	// asked for loads at the end of that frame.
	static void Click (string target) {
		// Splits at the last dot, so in A.B.M the type name is A.B; Run passes only targets that
		// contain a dot, so dot is never -1.
		int dot = target.LastIndexOf('.');
		// Only types in the assembly holding GameController are found; an unknown name gives null
		// and is reported as missing from the scene.
		Type type = typeof(GameController).Assembly.GetType(target.Substring(0, dot));
		// Only active objects of the loaded scene are searched, and the first match wins.
		UnityEngine.Object component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
		// The truth test uses Object's bool operator, so a destroyed component counts as absent;
		// only a public method taking no arguments matches.
		MethodInfo method = component ? type.GetMethod(target.Substring(dot + 1), Type.EmptyTypes) : null;
		if (!component) {
			Console.WriteLine("No " + target.Substring(0, dot) + " in scene " + SceneManager.GetActiveScene().name);
		} else if (method == null) {
			Console.WriteLine("No method " + target);
		} else {
			method.Invoke(component, null);
			// If the invoked method asked for a scene, this loads it and plays its first frame.
			EndFrame();
		}
	}

	static void Show () {
		Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
		// Lists only objects active in the hierarchy, in creation order, each with the text of its
		// Text component if it has one.
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) {
			Text text = g.GetComponent<Text>();
			Console.WriteLine("  " + g.name + (text ? ": " + text.text : ""));
		}
		// GetInt gives 0 for a key that was never set.
		Console.WriteLine("LevelPrefs " + PlayerPrefs.GetInt(StaticVariables.LevelPrefs) + ", Cash " + PlayerPrefs.GetInt(StaticVariables.Cash));
	}

	/// <summary>
	/// Any name other than MainMenu and WeaponSelection, such as GamePlay or GamePlayNew, gets the
	/// gameplay scene.
	/// </summary>
	static void Build (string scene) {
		if (scene == "MainMenu") {
			Fill(Add<MainMenuUIControl>("MainMenuUIControl"));
		} else if (scene == "WeaponSelection") {
			Fill(Add<LevelSelectionUIControl>("LevelSelectionUIControl"));
			Fill(Add<LevelSelectionUI>("LevelSelectionUI"));
			LevelLockControl locks = Add<LevelLockControl>("LevelLockControl");
			locks.LockImages = Many("Lock", 10, g => g);
			locks.LevelNames = Texts("Level ");
			locks.LevelNameTexts = Many("LevelName", 10, g => g.AddComponent<Text>());
			InfoChange info = Add<InfoChange>("InfoChange");
			info.Names = new[] { "Rookie", "Ranger", "Commando", "Sniper", "Veteran" };
			Fill(info);
		} else {
			GamePlay();
		}
	}

	// GamePlay, and GamePlayNew that the level buttons load: the same scene of ten levels.
	static void GamePlay () {
		GameController game = Add<GameController>("GameController");
		// Fill runs first so that FPSPlayerForBackSwitch, FPSCamera, LevelProps and the other
		// GameObject fields exist before components and level children are hung on them.
		Fill(game);
		game.FPSPlayerForBackSwitch.AddComponent<FPSRigidBodyWalker>();
		game.FPSPlayerForBackSwitch.AddComponent<FPSPlayer>();
		game.FPSCamera.AddComponent<SmoothMouseLook>();
		// The view is an active child, so it is live only while FPSCamera is.
		GameObject view = Child(game.FPSCamera, "PlayerView", true);
		view.AddComponent<Camera>();
		view.AddComponent<CameraControl>();
		game.LevelGuns = Many("Gun", 6, g => { g.AddComponent<WeaponBehavior>(); return g; });
		game.Fade = Add<Fading>("Fading");
		Fill(game.Fade);
		game.LevelEnvironments = Many("Environment", 10, g => g);
		game.PlayerPositions = Many("PlayerPosition", 10, g => g);
		game.AudioBriefings = Enumerable.Range(0, 10).Select(i => new AudioClip()).ToArray();
		game.AudioBriefings_B = Enumerable.Range(0, 10).Select(i => new AudioClip()).ToArray();
		game.CutSceneTexts = Texts("Cut-scene of level ");
		game.FirstObjectives = Texts("Objective of level ");
		game.LiveObjTextsStart = Texts("Eliminate the guards of level ");
		game.TargetTime = new float[10];
		game.LevelAwardCash = new int[10];
		game.AnimationWaits = new float[10];
		game.levelTarget = new LevelTargets[10];
		// For level 3: position (3,0,0), TargetTime 30 × 4 = 120, award 300 and animation wait 4.
		for (int level = 1; level <= 10; level++) {
			game.PlayerPositions[level - 1].transform.position = new Vector3(level, 0, 0);
			game.TargetTime[level - 1] = 30 * (level + 1);
			game.LevelAwardCash[level - 1] = 100 * level;
			game.AnimationWaits[level - 1] = 1 + level;
			// Props, start animations and enemies are made inactive under shared parents in level
			// order, so child index level − 1 belongs to that level.
			GameObject props = Child(game.LevelProps, "Props" + level, false);
			Child(game.LevelStartAnimations, "StartAnimation" + level, false);
			GameObject enemies = Child(game.LevelEnemies, "Enemies" + level, false);
			// Even levels get three tasks with quotas 1, 2, 1, four enemies; odd levels get two, 1
			// and 2, three enemies.
			int[] quotas = level % 2 == 0 ? new[] { 1, 2, 1 } : new[] { 1, 2 };
			LevelTargets target = new LevelTargets { LevelN0 = "Level " + level, TaskEnemiesCounter = quotas, TotalEnemies = quotas.Sum() };
			// Only the first task's enemy group starts active; every task target starts active.
			target.TaskEnemies = quotas.Select((q, k) => Child(props, "TaskEnemies" + (k + 1), k == 0)).ToArray();
			target.TaskTargets = quotas.Select((q, k) => Child(props, "TaskTarget" + (k + 1), true)).ToArray();
			for (int k = 0; k < quotas.Length; k++) {
				// Task k sits 10 × (k + 1) along z and faces 90 × k degrees, so level 2's second
				// task is at (2,0,20), facing 90.
				target.TaskTargets[k].transform.position = new Vector3(level, 0, 10 * (k + 1));
				target.TaskTargets[k].transform.eulerAngles = new Vector3(0, 90 * k, 0);
			}
			for (int e = 1; e <= target.TotalEnemies; e++) {
				GameObject enemy = Child(enemies, "Enemy" + e, true);
				foreach (Behaviour b in new Behaviour[] { enemy.AddComponent<NavMeshAgent>(), enemy.AddComponent<AudioSource>(),
				enemy.AddComponent<AI>(), enemy.AddComponent<CharacterDamage>(), enemy.AddComponent<NPCAttack>() }) {
					// Every enemy behaviour starts disabled.
					b.enabled = false;
				}
				for (int part = 1; part <= 3; part++) {
					// Parts 1 and 2 are active and part 3 inactive.
					Child(enemy, "EnemyPart" + part, part < 3);
				}
			}
			game.levelTarget[level - 1] = target;
		}
		Add<LookAt>("Arrow");
		new GameObject("Objective") { tag = "Target" }.transform.position = new Vector3(0, 0, 10);
	}

	static T Add<T> (string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Child (GameObject parent, string name, bool active) {
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	static T[] Many<T> (string name, int count, Func<GameObject, T> make) {
		// Names count from 1, Gun1 to Gun6, while array indexes count from 0; each object is made
		// at the root.
		return Enumerable.Range(1, count).Select(i => make(new GameObject(name + i))).ToArray();
	}

	static string[] Texts (string text) {
		// Always ten entries: the text followed by 1 to 10.
		return Enumerable.Range(1, 10).Select(i => text + i).ToArray();
	}

	// Gives each still-empty GameObject, Text, Image or AudioSource field a plain object of its own.
	static void Fill (Component component) {
		// GetFields without flags gives public fields only, so private fields are never filled.
		foreach (FieldInfo f in component.GetType().GetFields()) {
			Type t = f.FieldType;
			// A field already set, one marked HideInInspector, or one of another type is skipped,
			// so objects assigned in code are kept.
			if (f.GetValue(component) != null || f.IsDefined(typeof(HideInInspector))
			|| !(t == typeof(GameObject) || t == typeof(Text) || t == typeof(Image) || t == typeof(AudioSource))) {
				continue;
			}
			GameObject g = new GameObject(f.Name);
			// Names in Hidden start inactive; all others start active.
			g.SetActive(!Hidden.Contains(f.Name));
			// A GameObject field gets the object itself; the other types get a new component of
			// that type on it.
			f.SetValue(component, t == typeof(GameObject) ? g : (object) g.AddComponent(t));
		}
	}
}
