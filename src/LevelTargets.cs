/*
 * Per-level task data, set in the Inspector and advanced by GameController during play.
 */
using UnityEngine;

[System.Serializable]
public class LevelTargets {
	
	public string LevelN0;   
	public int CurrentTaskEnemyCounter;
	public int[] TaskEnemiesCounter;
	public GameObject[] TaskEnemies;	
	public int TotalEnemies;
	public GameObject[] TaskTargets;
	public int TaskCounter;
}
