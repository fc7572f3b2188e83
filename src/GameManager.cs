/*
 * Holds game-state flags as statics that any script can read. Start calls ResetData, which clears
 * three flags but leaves GAME_QUIT and UnlockLevels as they are.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameManager : MonoBehaviour {

	public static bool GAME_OVER = false;
	public static bool GAME_PAUSED = false;	
	public static bool GAME_QUIT = false;
	public static bool isLevelCompleted = false;
	public static int UnlockLevels =0;
	// Use this for initialization
	public virtual void Start () {
		ResetData();
	}
	
	public static void ResetData()
	{
		GAME_OVER = false;
		GAME_PAUSED = false;
		isLevelCompleted = false;
	}

}
