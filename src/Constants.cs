/*
 * Global game state shared across scenes: kill counts, current level, timer, play flag and active
 * zombie count. ResetConstants restores the starting values. UpdateLevel steps through a fixed
 * table of stages, storing each stage's zombie speed in PlayerPrefs and loading that stage's
 * scene.
 */
using UnityEngine;

public static class Constants {

	public static int totalNumberOfZombiesKilled;

	public static bool playMode;
	public static float timeOfGame;
	public static int totalZombiesToKill;
	public static int userLevel;
	public static int levelToLoad;

	public static int activeZombies;
	public static int zombiesKilledTillThisLevel;

	/// <summary>
	/// Restores the first stage: level 0, 20 kills needed, 8 active zombies and speed 0.8. It also
	/// zeroes both kill counters, so progress starts from scratch.
	/// </summary>
	public static void ResetConstants()
	{
		levelToLoad=1;
		activeZombies=8;
		totalZombiesToKill=20;
		userLevel=0;
		zombiesKilledTillThisLevel=0;
		totalNumberOfZombiesKilled=0;
		PlayerPrefs.SetFloat("ZombieSpeed",0.8f);
	}

	/// <summary>
	/// Each call moves one stage on: 0→1 (25 kills, speed 1), 1→2 (30, 1.3) and 2→3 (50 kills, 10
	/// zombies, 1.5). From level 3 it resets everything and loads scene 1. Any other userLevel does
	/// nothing.
	/// </summary>
	public static void UpdateLevel()
	{
		if(userLevel==0)
		{
			activeZombies=8;
			totalZombiesToKill=25;
			userLevel=1;
			// The next level's kills count from the running total.
			zombiesKilledTillThisLevel=totalNumberOfZombiesKilled;
			PlayerPrefs.SetFloat("ZombieSpeed",1f);
			Application.LoadLevel(2);
		}
		else if(userLevel==1)
		{
			activeZombies=8;
			totalZombiesToKill=30;
			userLevel=2;
			zombiesKilledTillThisLevel=totalNumberOfZombiesKilled;
			PlayerPrefs.SetFloat("ZombieSpeed",1.3f);
			Application.LoadLevel(2);
		}
		else if(userLevel==2)
		{
			activeZombies=10;
			totalZombiesToKill=50;
			userLevel=3;
			zombiesKilledTillThisLevel=totalNumberOfZombiesKilled;
			PlayerPrefs.SetFloat("ZombieSpeed",1.5f);
			Application.LoadLevel(1);
		}
		else if(userLevel==3)
		{
			ResetConstants();
			Application.LoadLevel(1);
		}
	}

}
