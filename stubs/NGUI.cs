// Stand-in for NGUI, which no registry serves: only the members that the scripts in src/ and the start in
// host/ call.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text="";
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go) {
		UIEventListener listener=go.GetComponent<UIEventListener>();
		return listener!=null ? listener : go.AddComponent<UIEventListener>();
	}

	// NGUI passes a click on as this message to the clicked object.
	void OnClick() {
		if(onClick!=null)
			onClick(gameObject);
	}
}
