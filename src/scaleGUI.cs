using UnityEngine;

public class scaleGUI : MonoBehaviour {

	float screenwidth;
	float screenheight;

	// Use this for initialization
	void Start () {
		screenwidth=Screen.width;
		screenheight=Screen.height;	
		Screen.fullScreen = true;
		// Stretches x by the aspect ratio; 1920 by 1080 gives a scale of about 1.78.
		transform.localScale=new Vector3(screenwidth/screenheight,transform.localScale.y,transform.localScale.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
