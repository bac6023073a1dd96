// The start: plays the engine's part for the scripts in src/. It builds a scene's objects, fills the
// scripts' public fields as the scene would, sends them Start, and passes on the commands read from
// standard input as clicks, frames and trigger hits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {

	// Each panel, then what sits on it; every other object sits on the GUI root.
	static string[] panels={
		"pausePanel resumeButton mainMenuButton",
		"gameOverPanel restartButton mainMenuButton1 newscoreLabel HighScoreLabel",
		"levelFinishPanel levelFinishButton mainMenuButton2",
		"GameFinishPanel gameFinishButton mainMenuButton3 gameFinishScore HighScoreGameFinishLabel" };

	static int scene;
	static List<GameObject> objects;
	static Dictionary<GameObject, GameObject> parents;

	// Optional arguments: WIDTH HEIGHT of the screen.
	public static void Main(string[] args) {
		Screen.width=args.Length>1 ? int.Parse(args[0]) : 1920;
		Screen.height=args.Length>1 ? int.Parse(args[1]) : 1080;
		Application.quitting=false;
		Load(0);
		string line;
		while(!Application.quitting && (line=Console.ReadLine())!=null && line!="quit") {
			Run(line.Trim().Split(' '));
			if(Application.requestedLevel>=0)
				Load(Application.requestedLevel);
		}
	}

	// Scene 0 is the menu; 1 and 2 are the two gameplay maps, with the same objects.
	static void Load(int index) {
		Application.requestedLevel=-1;
		scene=index;
		objects=new List<GameObject>();
		parents=new Dictionary<GameObject, GameObject>();
		GameObject root=Find("UI Root");
		root.AddComponent<scaleGUI>();
		if(index==0) {
			Fill(root.AddComponent<MainMenuController>());
			Find("soundActiveDeactiveObj").AddComponent<SoundManager>();
		} else {
			Fill(root.AddComponent<GamePlayController>());
			Fill(Find("player").AddComponent<GameOverByZombies>());
			Find("pausePanel").SetActive(false);
			Find("gameOverPanel").SetActive(false);
		}
		Send("Start");
	}

	// The scene's object of that name, made where the scene has none yet.
	static GameObject Find(string name) {
		GameObject found=objects.Find(o => o.name==name);
		if(found!=null)
			return found;
		string panel="UI Root";
		foreach(string line in panels) {
			string[] names=line.Split(' ');
			if(Array.IndexOf(names, name)>0)
				panel=names[0];
		}
		GameObject parent=name=="UI Root" ? null : Find(panel);
		found=new GameObject(name);
		objects.Add(found);
		parents[found]=parent;
		return found;
	}

	// Each public field gets the object named after it.
	static void Fill(MonoBehaviour script) {
		foreach(FieldInfo field in script.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly)) {
			GameObject o=Find(field.Name);
			if(field.FieldType==typeof(UILabel))
				field.SetValue(script, o.AddComponent<UILabel>());
			else
				field.SetValue(script, o);
		}
	}

	static bool Shown(GameObject o) {
		return o==null || (o.activeSelf && Shown(parents[o]));
	}

	static void Send(string message) {
		foreach(GameObject o in objects.FindAll(Shown))
			o.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	static void Run(string[] command) {
		string argument=command.Length>1 ? command[1] : "";
		switch(command[0]) {
		case "show":
			Console.WriteLine("scene "+scene);
			foreach(GameObject o in objects.FindAll(Shown)) {
				UILabel label=o.GetComponent<UILabel>();
				Console.WriteLine(label==null ? o.name : o.name+": "+label.text);
			}
			Console.WriteLine("scale "+Find("UI Root").transform.localScale.x.ToString(CultureInfo.InvariantCulture));
			Console.WriteLine("volume "+AudioListener.volume.ToString(CultureInfo.InvariantCulture));
			break;
		case "click":
			GameObject button=objects.Find(o => o.name==argument && Shown(o));
			if(button==null)
				Console.WriteLine("no button "+argument+" is shown");
			else
				button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			break;
		case "wait":
			Time.deltaTime=float.Parse(argument, CultureInfo.InvariantCulture)*Time.timeScale;
			Send("Update");
			break;
		case "kill":
			if(Constants.playMode)
				Constants.totalNumberOfZombiesKilled+=int.Parse(argument);
			else
				Console.WriteLine("the game is stopped");
			break;
		case "enter":
			if(Constants.playMode) {
				GameObject walker=new GameObject(argument);
				walker.tag=argument;
				Find("player").SendMessage("OnTriggerEnter", walker.AddComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			} else
				Console.WriteLine("the game is stopped");
			break;
		default:
			Console.WriteLine("commands: show, click NAME, wait SECONDS, kill N, enter TAG, quit");
			break;
		}
	}
}
