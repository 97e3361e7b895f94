// Plays the Unity player's part: builds the scene asked for from the game's scripts, wires their fields as the
// Inspector would, and turns each line of standard input into a button click, frames, or what the ball and goal
// scripts, which this project does not hold, would report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

// Reads standard input to its end, one command per line, and prints the summary that Run returns
// for each line. Player keeps the current scene's scripts in a list. Load builds them and calls
// Start on each. Run turns a line into a button call, frames, or a change to static game state. It
// then loads any scene a script asked for and runs one zero-length Update so labels catch up.
// Scripts are found and wired only by reflection over their public members.
Player player = new Player();
string line;
while((line = Console.ReadLine()) != null){
	Console.WriteLine(player.Run(line));
}

public class Player {
	/// <summary>
	/// Keys are the names scripts pass to Application.LoadLevel, and Load throws for any other
	/// name. Array order sets the order of Start and Update calls and decides which script is
	/// scripts[0].
	/// </summary>
	public static Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]> {
		{ "Menu", new[] { typeof(menumanager), typeof(reklamlar) } },
		{ "2.ShootWall", new[] { typeof(LevelManager), typeof(reklam2) } },
	};
	public string scene;
	public List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	public Player(){
		Load("Menu");
	}

	public void Load(string name){
		// Cleared first so the request that led here is not acted on again by the next Run.
		Application.levelToLoad = null;
		scene = name;
		scripts.Clear();
		foreach(Type type in scenes[name]){
			MonoBehaviour script = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
			// Only public instance fields of type GameObject, Text or AudioClip get a fresh object
			// named after the field; other fields keep their defaults.
			foreach(FieldInfo field in Fields(script)){
				if(field.FieldType == typeof(GameObject)){
					field.SetValue(script, new GameObject(field.Name));
				}
				if(field.FieldType == typeof(Text)){
					field.SetValue(script, new GameObject(field.Name).AddComponent(typeof(Text)));
				}
				if(field.FieldType == typeof(AudioClip)){
					field.SetValue(script, new AudioClip { name = field.Name });
				}
			}
			scripts.Add(script);
		}
		Call("Start");
	}

	public string Run(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A one-word line is a button when any script declares a public method of that name. The
		// first such script in list order wins, and a button takes precedence over keywords such
		// as adready.
		MonoBehaviour button = words.Length == 1 ? scripts.Find(s => Button(s, words[0]) != null) : null;
		try {
			if(button != null){
				Button(button, words[0]).Invoke(button, null);
			}else if(words.Length == 3 && words[0] == "frames"){
				Time.deltaTime = float.Parse(words[2], CultureInfo.InvariantCulture);
				for(int i = int.Parse(words[1]); i > 0; i--){
					Call("Update");
				}
			}else if(words.Length == 3 && words[0] == "shots"){
				LevelManager.sutSayisi = int.Parse(words[1]);
				LevelManager.golSayisi = int.Parse(words[2]);
			}else if(words.Length == 2 && words[0] == "balls"){
				LevelManager.top = int.Parse(words[1]);
			}else if(words.Length == 3 && words[0] == "pref"){
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			}else if(words.Length == 1 && words[0] == "adready"){
				Advertisement.ready = true;
			}else{
				throw new FormatException();
			}
		}catch(FormatException){
			Console.WriteLine("usage: a button (" + string.Join(", ", scripts.SelectMany(s => s.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)).Select(m => m.Name))
				+ "), frames N SECONDS, shots SHOTS GOALS, balls N, pref KEY VALUE or adready");
		}
		if(Application.levelToLoad != null){
			Load(Application.levelToLoad);
		}
		// Every line, even an invalid one, ends with one zero-second frame, so scripts can refresh
		// labels from state set directly by pref, shots or balls.
		Time.deltaTime = 0;
		Call("Update");
		// The summary lists the names of active GameObjects, then name=text for labels whose text
		// is not null. It walks each script's public fields in script order.
		return scene + " | active:" + string.Concat(scripts.SelectMany(s => Fields(s).Select(f => f.GetValue(s) as GameObject)).Where(o => o != null && o.activeSelf).Select(o => " " + o.name))
			+ " |" + string.Concat(scripts.SelectMany(s => Fields(s).Select(f => f.GetValue(s) as Text)).Where(t => t != null && t.text != null).Select(t => " " + t.name + "=" + t.text));
	}

	/// <summary>
	/// Each script in scenes must declare Start and Update taking no arguments, since the lookup
	/// result is invoked without a check.
	/// </summary>
	private void Call(string method){
		foreach(MonoBehaviour script in scripts){
			script.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(script, null);
		}
	}

	/// <summary>
	/// DeclaredOnly keeps inherited members such as GetComponent from counting as buttons.
	/// </summary>
	private static MethodInfo Button(MonoBehaviour script, string name){
		return script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
	}

	/// <summary>
	/// Static fields, such as the shot and goal counters, are not included.
	/// </summary>
	private static IEnumerable<FieldInfo> Fields(MonoBehaviour script){
		return script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
	}
}
