/*
 * Drives a gameplay scene. Start resets the timer and time scale, then routes each button's click
 * to MyClick, which dispatches on the clicked object's name. Each frame, Update checks whether
 * this stage's kills have reached the target. If so, it freezes time and shows either the
 * level-finish or the game-finish panel. It also refreshes the score and the mm:ss timer labels.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

	public GameObject pauseButton;
	public GameObject resumeButton;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject mainMenuButton1;
	public GameObject pausePanel;
	public UILabel timeLabel;
	public UILabel scoreLabel;
	public GameObject levelFinishPanel;
	public GameObject GameFinishPanel;
	public GameObject levelFinishButton;
	public GameObject gameFinishButton;
	public GameObject mainMenuButton2;
	public GameObject mainMenuButton3;
	public UILabel gameFinishScore;
	public UILabel HighScoreGameFinishLabel;
	/// <summary>
	/// Makes the finish check run once per scene load, because kills stay above the target after
	/// time freezes.
	/// </summary>
	bool levelUpDone;

	void Awake()
	{
	}


	// Use this for initialization
	void Start () {
		levelUpDone=false;
		Constants.playMode=true;
		Constants.timeOfGame=0;
		Time.timeScale=1;

		UIEventListener.Get(pauseButton).onClick+=MyClick;
		UIEventListener.Get(resumeButton).onClick+=MyClick;
		UIEventListener.Get(restartButton).onClick+=MyClick;
		UIEventListener.Get(levelFinishButton).onClick+=MyClick;
		UIEventListener.Get(gameFinishButton).onClick+=MyClick;
		UIEventListener.Get(mainMenuButton).onClick+=MyClick;
		UIEventListener.Get(mainMenuButton1).onClick+=MyClick;
		UIEventListener.Get(mainMenuButton2).onClick+=MyClick;
		UIEventListener.Get(mainMenuButton3).onClick+=MyClick;

		levelFinishPanel.SetActive(false);
		GameFinishPanel.SetActive(false);
		Debug.Log("EventsRegistered");
	}

	/// <summary>
	/// Buttons are told apart only by name, so two buttons sharing a name would both take the
	/// earlier branch.
	/// </summary>
	void MyClick(GameObject go)
	{
		Debug.Log("EventCalled");
		if(go.name == pauseButton.name)
		{
			PlayerPrefs.SetInt("GameOverAd",1);
			Constants.playMode=false;
			pausePanel.SetActive(true);
			Time.timeScale=0;
			Debug.Log("admobs int");
		}
		else if(go.name == resumeButton.name)
		{
			Constants.playMode=true;
			pausePanel.SetActive(false);
			Time.timeScale=1;
		}
		else if(go.name == restartButton.name)
		{
			// Restart goes back to the first stage, not the current one, because ResetConstants
			// sets levelToLoad to 1 and clears the kills.
			Constants.ResetConstants();
			Application.LoadLevel(Constants.levelToLoad);
		}
		else if(go.name == mainMenuButton.name || go.name == mainMenuButton1.name || go.name == mainMenuButton2.name || go.name == mainMenuButton3.name)
		{

			PlayerPrefs.SetInt("GameOverAd",1);
			Application.LoadLevel(0);
		}
		else if(go.name == levelFinishButton.name)
		{
			// Both finish buttons advance through UpdateLevel, which loads the next stage or
			// resets after the last one.
			Constants.UpdateLevel();
		}
		else if(go.name == gameFinishButton.name)
		{
			Constants.UpdateLevel();
		}
		
	}

	// Update is called once per frame
	void Update () {
		// Kills are counted from the stage's start. With 40 total, 20 at stage start and a target
		// of 25, only 20 count, so the check first passes at 45 total.
		if(!levelUpDone && (Constants.totalNumberOfZombiesKilled-Constants.zombiesKilledTillThisLevel>=Constants.totalZombiesToKill))
		{
			PlayerPrefs.SetInt("GameOverAd",1);

			levelUpDone=true;
			Constants.playMode=false;
			Time.timeScale=0;
			// Levels 0 to 2 show the level panel; at level 3 the final score and high score are
			// shown instead.
			if(Constants.userLevel<3)
			{
				levelFinishPanel.SetActive(true);
			}
			else
			{
				gameFinishScore.text=(15*Constants.totalNumberOfZombiesKilled)+string.Empty;
				if(PlayerPrefs.GetInt("HighScore")<Constants.totalNumberOfZombiesKilled*15)
					PlayerPrefs.SetInt("HighScore",Constants.totalNumberOfZombiesKilled*15);
				HighScoreGameFinishLabel.text=PlayerPrefs.GetInt("HighScore")+string.Empty;
				GameFinishPanel.SetActive(true);
			}
		}
		// Time.deltaTime is 0 while timeScale is 0, so the clock stops during pause and after a
		// finish.
		Constants.timeOfGame+=Time.deltaTime;
		scoreLabel.text=(15*Constants.totalNumberOfZombiesKilled)+string.Empty;

		// The cast applies before dividing: 125.7 s becomes 125, giving minutes 2 and seconds 5,
		// shown as "02:05".
		int minutes=(int)Constants.timeOfGame/60;
		int seconds=(int)Constants.timeOfGame-minutes*60;
		if(minutes<10)
			timeLabel.text="0"+minutes;
		else
			timeLabel.text=minutes+string.Empty;
		if(seconds<10)
			timeLabel.text=timeLabel.text+":0"+seconds;
		else
			timeLabel.text=timeLabel.text+":"+seconds;


	}
}
