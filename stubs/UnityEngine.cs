// Stand-in for the Unity engine: only the members the game's scripts call, and what example/ needs to play the
// Unity player's part. It renders nothing and plays no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent(Type type){
			this.type = type;
		}
	}

	public class GameObject : Object {
		private List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name = name;
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		// What the added component's RequireComponent names is added first, unless the object has it already.
		public Component AddComponent(Type type){
			foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(components.Find(required.type.IsInstanceOfType) == null){
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}
	}

	/// <summary>
	/// Ints saved by key, kept in memory for as long as the program runs.
	/// </summary>
	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key){
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value){
			ints[key] = value;
		}
	}

	public static class Application {
		/// <summary>
		/// The scene that LoadLevel asked for; the player loads it once the calling method returns.
		/// </summary>
		public static string levelToLoad;

		public static void LoadLevel(string name){
			levelToLoad = name;
		}
	}

	public static class Time {
		/// <summary>
		/// Seconds since the last frame, set by the player before each frame.
		/// </summary>
		public static float deltaTime;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volumeScale){
			Console.WriteLine("AudioSource: " + clip.name + " played at volume " + volumeScale);
		}
	}
}
