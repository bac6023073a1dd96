/*
 * Each test drives Program.Main through Play with a scripted command string and checks the printed
 * lines or the static game state left behind. Main reloads scene 0 on every call, but PlayerPrefs,
 * Constants, Time.timeScale and AudioListener.volume keep their values between calls, so a test
 * can set up state in one Play and read it in the next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Plays the start as a user would, one command a line, and reads what it prints. The game keeps static
// state, so every test stays in this one class and none run side by side.
public class GameTests {

	/// <summary>
	/// Kills of 20, 25 and 30 clear the first three levels; LevelButtonGoesOnToNextLevel shows the
	/// last level's target is then 50.
	/// </summary>
	const string ToLastLevel="click playButton;kill 20;wait 1;click levelFinishButton;kill 25;wait 1;click levelFinishButton;kill 30;wait 1;click levelFinishButton";

	static string[] Play(string commands) {
		StringWriter output=new StringWriter();
		Console.SetOut(output);
		// Debug.Log writes to the error stream, so the engine log stays out of the checked lines.
		Console.SetError(TextWriter.Null);
		// Main reads lines until ReadLine returns null, so the run ends once the
		// semicolon-separated commands run out, even without a quit.
		Console.SetIn(new StringReader(commands.Replace(";", "\n")));
		// 1600 by 1000 is the screen size that GuiRootStretchedToAspectRatio depends on.
		Program.Main(new string[] { "1600", "1000" });
		return output.ToString().Split('\n');
	}

	[Fact]
	public void MenuShowsHighScoreOverTen() {
		PlayerPrefs.SetInt("HighScore", 10);
		Assert.Contains("highScoreLabel: 0", Play("show"));
		PlayerPrefs.SetInt("HighScore", 11);
		Assert.Contains("highScoreLabel: 11", Play("show"));
	}

	[Fact]
	public void PlayStartsNewRun() {
		Assert.Contains("scene 1", Play("click playButton;show"));
		Assert.Equal(0, Constants.userLevel);
		Assert.Equal(20, Constants.totalZombiesToKill);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("ZombieSpeed"));
		Assert.Equal(0, Constants.totalNumberOfZombiesKilled + Constants.zombiesKilledTillThisLevel);
		Assert.True(Constants.playMode);
	}

	[Fact]
	public void ExitEndsAndRateUsOpensStore() {
		string[] lines=Play("click rateUsButton;click exitButton;show");
		Assert.Contains("open play.google.com", lines);
		Assert.DoesNotContain("scene 0", lines);
	}

	[Fact]
	public void HudCountsScoreAndClockStopsWhileFrozen() {
		// Pause leaves Time.timeScale at 0 and Run multiplies each wait by it, so the 10 seconds
		// add nothing: 65.5 s gives 01:05, and 65.5 + 540 = 605.5 s gives 10:05. Three kills
		// giving 45 fits 15 points a kill.
		string[] lines=Play("click playButton;kill 3;wait 65.5;show;click pauseButton;wait 10;click resumeButton;wait 540;show");
		Assert.Contains("scoreLabel: 45", lines);
		Assert.Contains("timeLabel: 01:05", lines);
		Assert.Contains("timeLabel: 10:05", lines);
	}

	[Fact]
	public void PauseFreezesAndResumeUndoes() {
		// pausePanel is inactive right after Load, so Shown rejects its resumeButton until
		// pauseButton is clicked.
		string[] lines=Play("click playButton;click resumeButton;click pauseButton;show");
		Assert.Contains("no button resumeButton is shown", lines);
		Assert.Contains("resumeButton", lines);
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("pausePanel", Play("click playButton;click pauseButton;click resumeButton;show"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Constants.playMode);
	}

	[Fact]
	public void RestartFromGameOverStartsNewRun() {
		string[] lines=Play("click playButton;kill 20;wait 1;click levelFinishButton;enter Enemy;click restartButton;show");
		Assert.Contains("scene 1", lines);
		Assert.DoesNotContain("gameOverPanel", lines);
		Assert.Equal(0, Constants.userLevel + Constants.totalNumberOfZombiesKilled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MainMenuButtonOnPauseLoadsMenu() {
		Assert.Contains("scene 0", Play("click playButton;click pauseButton;click mainMenuButton;show"));
	}

	[Fact]
	public void ClearingLevelShowsPanelAndStopsPlay() {
		// After 19 kills the panel is not shown yet; the 20th makes it appear once, and the last
		// kill hits the stopped-game branch in Run.
		string[] lines=Play("click playButton;kill 19;wait 1;show;kill 1;wait 1;show;kill 1");
		Assert.Single(lines, line => line=="levelFinishPanel");
		Assert.Contains("the game is stopped", lines);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelButtonGoesOnToNextLevel() {
		string commands="click playButton";
		int[] kills={ 20, 25, 30 }, scenes={ 2, 2, 1 }, targets={ 25, 30, 50 };
		float[] speeds={ 1, 1.3f, 1.5f };
		for(int i=0; i<3; i++) {
			commands+=";kill "+kills[i]+";wait 1;click levelFinishButton";
			Assert.Contains("scene "+scenes[i], Play(commands+";show"));
			Assert.Equal(targets[i], Constants.totalZombiesToKill);
			Assert.Equal(speeds[i], PlayerPrefs.GetFloat("ZombieSpeed"));
		}
	}

	[Fact]
	public void LastLevelShowsFinalScoreAndStartsOver() {
		// HighScore survives from earlier tests, so it is reset before the scores are compared.
		PlayerPrefs.SetInt("HighScore", 0);
		string[] lines=Play(ToLastLevel+";kill 50;wait 1;show");
		// 20 + 25 + 30 + 50 = 125 kills at 15 points each gives 1875.
		Assert.Contains("gameFinishScore: 1875", lines);
		Assert.Contains("HighScoreGameFinishLabel: 1875", lines);
		Assert.Contains("scene 1", Play(ToLastLevel+";kill 50;wait 1;click gameFinishButton;show"));
		Assert.Equal(0, Constants.userLevel + Constants.totalNumberOfZombiesKilled);
	}

	[Fact]
	public void EnemyInTriggerEndsGame() {
		PlayerPrefs.SetInt("HighScore", 0);
		// A walker tagged Tree reaches the player's trigger but must not end the game.
		Assert.DoesNotContain("gameOverPanel", Play("click playButton;enter Tree;show"));
		string[] lines=Play("click playButton;kill 4;enter Enemy;show");
		Assert.Contains("gameOverPanel", lines);
		Assert.Contains("newscoreLabel: 60", lines);
		Assert.Equal(0, Time.timeScale);
		// This run scores only 30, so the 60 saved by the run before stays the high score.
		lines=Play("click playButton;kill 2;enter Enemy;show");
		Assert.Contains("newscoreLabel: 30", lines);
		Assert.Contains("HighScoreLabel: 60", lines);
	}

	[Fact]
	public void GuiRootStretchedToAspectRatio() {
		// Expected scale 1.6 matches the screen ratio 1600 / 1000 given in Play.
		Assert.Contains("scale 1.6", Play("show"));
	}

	[Fact]
	public void MainMenuButtonsOnEndPanelsLoadMenu() {
		Assert.Contains("scene 0", Play("click playButton;kill 1;enter Enemy;click mainMenuButton1;show"));
		Assert.Contains("scene 0", Play("click playButton;kill 20;wait 1;click mainMenuButton2;show"));
		Assert.Contains("scene 0", Play(ToLastLevel+";kill 50;wait 1;click mainMenuButton3;show"));
	}

	[Fact]
	public void SoundButtonsApplyAndSaveSound() {
		PlayerPrefs.SetInt("Sound", 0);
		string[] lines=Play("show");
		Assert.Contains("soundOffButton", lines);
		Assert.Contains("volume 0", lines);
		lines=Play("click soundOffButton;show");
		Assert.Contains("soundOnButton", lines);
		Assert.Equal(1, AudioListener.volume);
		// Returning to the menu reloads scene 0, and the sound setting kept in PlayerPrefs still
		// decides which sound button is shown.
		Assert.Contains("soundOnButton", Play("click playButton;click pauseButton;click mainMenuButton;show"));
		Play("click soundOnButton");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}
}
