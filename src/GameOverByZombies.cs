/*
 * Ends the run when an object tagged "Enemy" enters this trigger. It shows the game-over panel
 * with a score of 15 points per kill, raises the stored high score if beaten, and freezes time.
 */
using UnityEngine;

public class GameOverByZombies : MonoBehaviour {

	public GameObject gameOverPanel;
	public UILabel HighScoreLabel;
	public UILabel newscoreLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale==0)
		{
			print("time scale is 0");
		}
		else
		{
			print("...");
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Enemy")
		{
			Debug.Log("GameOverByZombies");
			Constants.playMode=false;
			newscoreLabel.text=Constants.totalNumberOfZombiesKilled*15+string.Empty;
			// Replaces the high score only when the new score is strictly greater; for example, 12
			// kills (180) replace a stored 150.
			if(PlayerPrefs.GetInt("HighScore")<Constants.totalNumberOfZombiesKilled*15)
				PlayerPrefs.SetInt("HighScore",Constants.totalNumberOfZombiesKilled*15);
			HighScoreLabel.text=PlayerPrefs.GetInt("HighScore")+string.Empty;
			gameOverPanel.SetActive(true);
			// Freezing time stops gameplay behind the panel.
			Time.timeScale=0;
			PlayerPrefs.SetInt("GameOverAd",1);
		}
	}
}
