/// <summary>
/// The game's state, kept across scenes. LevelPrefs and Cash are the PlayerPrefs keys of the unlocked
/// level count and of the cash total.
/// </summary>
public static class StaticVariables {
	public static int levelId = 1, CharachterId, WeaponId;
	public static string LevelPrefs = "LevelPrefs", Cash = "Cash", AmmoText = "";
	public static int TotalEnemyGuards, KilledEnemyGuards, ParkingCounter;
	public static float PlayerHealth = 100;
	public static bool AnimationON, CoRoutineStopped, LevelComplete, LevelFailed, FailedForTimeOver, PlayerDead, Paused, ReStarted,
	OneTime, OneTime2, OneTime3;

	/// <summary>
	/// Puts the per-level state back to a new level's start. levelId, CharachterId and WeaponId stay.
	/// </summary>
	public static void Reset () {
		TotalEnemyGuards = 0;
		KilledEnemyGuards = 0;
		PlayerHealth = 100;
		AnimationON = CoRoutineStopped = LevelComplete = LevelFailed = FailedForTimeOver = PlayerDead = Paused = ReStarted = false;
		OneTime = OneTime2 = OneTime3 = false;
	}
}
