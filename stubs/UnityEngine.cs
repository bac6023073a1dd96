// Stand-in for the Unity engine, which no registry serves: only the members that the scripts in src/
// and the start in host/ call. It draws nothing; the start in host/ loads the scenes and sends the messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }
	}

	public class Transform {
		public Vector3 localScale=new Vector3(1,1,1);
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Collider : Component {}

	public class MonoBehaviour : Component {
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject {
		public string name;
		public string tag="Untagged";
		public Transform transform=new Transform();
		List<Component> components=new List<Component>();
		bool active=true;

		public GameObject(string name) { this.name=name; }

		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active=value; }

		public T AddComponent<T>() where T : Component, new() {
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(component => component is T);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls the method of that name, private ones too, on each of this object's components that has it.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received=false;
			foreach(Component component in components.ToArray()) {
				MethodInfo method=component.GetType().GetMethod(methodName, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
				if(method==null)
					continue;
				received=true;
				method.Invoke(component, method.GetParameters().Length==0 ? null : new object[] { value });
			}
			if(!received && options==SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage "+methodName+" has no receiver!");
		}
	}

	// Kept in memory for the run; 0 where unset.
	public static class PlayerPrefs {
		static Dictionary<string, object> values=new Dictionary<string, object>();

		public static int GetInt(string key) { object value; return values.TryGetValue(key, out value) && value is int ? (int)value : 0; }
		public static void SetInt(string key, int value) { values[key]=value; }
		public static float GetFloat(string key) { object value; return values.TryGetValue(key, out value) && value is float ? (float)value : 0; }
		public static void SetFloat(string key, float value) { values[key]=value; }
	}

	public static class Time {
		public static float timeScale=1;
		public static float deltaTime;
	}

	public static class Application {
		// The scene LoadLevel asked for, -1 when none: the start loads it once the command is done.
		public static int requestedLevel=-1;
		public static bool quitting;

		public static void LoadLevel(int index) { requestedLevel=index; }
		public static void Quit() { quitting=true; }
		// There is no browser: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("open "+url); }
	}

	// The engine's log, apart from what the start prints.
	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Screen {
		public static int width, height;
		public static bool fullScreen;
	}

	public static class AudioListener {
		public static float volume=1;
	}
}
