using UnityEngine;

/// <summary>
/// Sits on the menu's sound object and receives its SoundOn and SoundOff messages; "Sound" 1 is on.
/// </summary>
public class SoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AudioListener.volume=PlayerPrefs.GetInt("Sound")==1 ? 1 : 0;
	}

	void SoundOn()
	{
		PlayerPrefs.SetInt("Sound",1);
		AudioListener.volume=1;
	}

	void SoundOff()
	{
		PlayerPrefs.SetInt("Sound",0);
		AudioListener.volume=0;
	}
}
