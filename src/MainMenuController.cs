/*
 * Runs the main menu. It shows the stored high score, wires each button to MyClick, picks the
 * visible sound button from the saved "Sound" value, and resets shared game state. Clicks start
 * the first stage, quit, toggle sound through a message to another object, or open the store page.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public GameObject playButton;
	public GameObject exitButton;
	public GameObject soundOffButton;
	public GameObject soundOnButton;
	public GameObject rateUsButton;
	public UILabel highScoreLabel;
	public GameObject soundActiveDeactiveObj;

	// Use this for initialization
	void Start () {
		// Stored high scores of 10 or less are displayed as "0".
		if(PlayerPrefs.GetInt("HighScore")>10)
			highScoreLabel.text=PlayerPrefs.GetInt("HighScore")+string.Empty;
		else
			highScoreLabel.text="0";
		UIEventListener.Get(playButton).onClick+=MyClick;
		UIEventListener.Get(exitButton).onClick+=MyClick;
		UIEventListener.Get(soundOffButton).onClick+=MyClick;
		UIEventListener.Get(soundOnButton).onClick+=MyClick;
		UIEventListener.Get(rateUsButton).onClick+=MyClick;
		// A value of 1 shows the "on" button. Any other value, including the default 0 for a
		// missing key, shows the "off" button.
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			soundOffButton.SetActive(false);
			soundOnButton.SetActive(true);
		}
		else
		{
			soundOffButton.SetActive(true);
			soundOnButton.SetActive(false);
		}
		Constants.ResetConstants();
	}

	void MyClick(GameObject go)
	{
		if(go.name == playButton.name)
		{
			Constants.ResetConstants();
			Application.LoadLevel(Constants.levelToLoad);
		}
		else if(go.name == exitButton.name)
		{
			Application.Quit();
		}
		else if(go.name == soundOffButton.name)
		{
			// Each button swaps to the other, so the visible one reflects the current state.
			// DontRequireReceiver means nothing fails if no component handles the message.
			soundActiveDeactiveObj.SendMessage("SoundOn",SendMessageOptions.DontRequireReceiver);
			soundOnButton.SetActive(true);
			soundOffButton.SetActive(false);
		}
		else if(go.name == soundOnButton.name)
		{
			soundActiveDeactiveObj.SendMessage("SoundOff",SendMessageOptions.DontRequireReceiver);
			soundOnButton.SetActive(false);
			soundOffButton.SetActive(true);
		}
		else if(go.name == rateUsButton.name)
		{
			Application.OpenURL("play.google.com");
		}	
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
