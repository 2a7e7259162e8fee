// The engine's part for the scripts in src/, and no more: builds the three scenes in code (blank
// objects, no art), calls Awake, and plays one frame for each line of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Game
{
	/// <summary>The level that is loaded.</summary>
	public static string level;
	/// <summary>
	/// Each pair is a player and the trigger Collider it has entered; Frame sends OnTriggerStay for
	/// every pair each frame until an exit line removes it, and Load empties it.
	/// </summary>
	static readonly HashSet<(GameObject player, Collider trigger)> inside = new HashSet<(GameObject, Collider)>();
	/// <summary>
	/// The last state Report printed or recorded for each object. Load empties it, so the Report
	/// after Awake prints nothing and only sets the baseline for the next frame.
	/// </summary>
	static readonly Dictionary<GameObject, string> seen = new Dictionary<GameObject, string>();
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
	{
		["title"] = () => new GameObject("menu").AddComponent<Menu>(),
		["sandbox"] = Sandbox,
		["Win"] = () => new GameObject("win").AddComponent<win>(),
	};
	static int frame;

	public static void Main()
	{
		Load("title");
		// Stops when Application.Quit has been called or standard input ends.
		for (string line; !Application.quitting && (line = Console.ReadLine()) != null; )
			Frame(line);
	}

	public static void Load(string name)
	{
		if (!scenes.ContainsKey(name))
		{
			Console.WriteLine($"level {name} is not known");
			return;
		}
		// The old objects, trigger pairs and reported states are dropped before the builder runs,
		// so the new scene starts empty.
		GameObject.scene.Clear();
		inside.Clear();
		seen.Clear();
		scenes[name]();
		level = name;
		Send("Awake");
		Report();
		Console.WriteLine($"level {name} loaded");
	}

	static void Sandbox()
	{
		var main = Place(new GameObject("main camera"), 0, 0, -10);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		var time = main.AddComponent<TimeMove>();
		main.AddComponent<ManagerDoc>();
		// Every public GameObject field of TimeMove gets a blank object named after the field.
		// This must come before the next lines, which read those fields.
		Hand(time, name => new GameObject(name));
		foreach (var block in new[] { time.pastBlockOne, time.pastBlockTwoB, time.futureGate1, time.futureGate2, time.pastGate1, time.pastGate2 })
			new GameObject("collide right").transform.parent = block.transform;
		// Gives futureKey seven children named "0" to "6", in that order.
		for (int i = 0; i < 7; i++)
			new GameObject(i.ToString()).transform.parent = time.futureKey.transform;
		Place(time.futureSonic, 4, 0, 0);
		Place(time.pastSonic, 4, -20, 0);
		foreach (var item in new[] { time.futureSonic, time.pastSonic })
			item.AddComponent<itemfloat>().topFloat = item.transform.position + new Vector3(0, 0.5f, 0);

		var second = Place(new GameObject("second camera"), 0, -20, -10);
		second.AddComponent<Camera>();
		second.AddComponent<ManagerTwi>();
		Player<Doctor>("Doctor", 0);
		Player<Twilight>("Twilight", -20);

		var score = new GameObject("score").AddComponent<ScriptTemplate>();
		Hand(score, name => new Texture2D(64, 32) { name = name });
		score.scorePos = new Vector2(10, 10);
		score.thousandPos = new Vector2(60, 10);
		score.hundredPos = new Vector2(100, 10);
		score.tensPos = new Vector2(140, 10);
		score.remainderPos = new Vector2(180, 10);
	}

	/// <summary>
	/// Each player sits at the height of its camera: Doctor at y 0, Twilight at y -20.
	/// </summary>
	static void Player<T>(string tag, float y) where T : Component, new() => Place(Tagged(tag), 0, y, 0).AddComponent<T>();

	/// <summary>An object named and tagged alike, with a Collider: a player, or a trigger that a line names.</summary>
	static GameObject Tagged(string tag)
	{
		var o = new GameObject(tag) { tag = tag };
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject Place(GameObject o, float x, float y, float z)
	{
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>Hands each public field of type T a new value named after the field, as a scene would.</summary>
	static void Hand<T>(object script, Func<string, T> make)
	{
		// Only fields whose type is exactly T match, so fields of a subtype are left unset.
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(T)))
			field.SetValue(script, make(field.Name));
	}

	/// <summary>One frame: "click X Y", "enter PLAYER TAG", "exit PLAYER TAG", or the keys held.</summary>
	public static void Frame(string line)
	{
		Console.WriteLine($"frame {++frame}: {line}");
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault();
		// A trigger line needs at least three words. For "enter Doctor goal post", words[1] is the
		// player's tag and the rest, "goal post", is the trigger's tag.
		bool trigger = words.Length > 2 && (command == "enter" || command == "exit");
		GUI.click = command == "click" ? new Vector2(float.Parse(words[1]), float.Parse(words[2])) : null;
		// Click and trigger lines hold no keys, so any key held in the frame before counts as
		// released, and GetKeyUp sees it.
		Input.Hold(trigger || command == "click" ? new string[0] : words);
		// Every frame lasts a fixed eighth of a second.
		Time.deltaTime = 0.125f;
		if (trigger)
		{
			var player = GameObject.FindGameObjectWithTag(words[1]);
			string tag = string.Join(" ", words.Skip(2));
			// When no object has that tag, a new tagged object with a Collider is made. It joins
			// the scene and receives later messages.
			var collider = (GameObject.FindGameObjectWithTag(tag) ?? Tagged(tag)).GetComponent<Collider>();
			if (command == "enter")
				inside.Add((player, collider));
			else
				inside.Remove((player, collider));
			player.SendMessage(command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider, SendMessageOptions.DontRequireReceiver);
		}
		foreach (var (player, collider) in inside.ToArray())
			player.SendMessage("OnTriggerStay", collider, SendMessageOptions.DontRequireReceiver);
		// Emptied before OnGUI, so the printed list holds only this frame's draws.
		GUI.drawn.Clear();
		Send("Update");
		Send("OnGUI");
		if (GUI.drawn.Count > 0)
			Console.WriteLine("gui: " + string.Join("; ", GUI.drawn));
		Report();
		if (Application.quitting)
			Console.WriteLine("quit");
		string asked = Application.levelAsked;
		// Cleared before Load, so a LoadLevel call made during the new level's Awake is not lost:
		// it is loaded at the end of the next frame.
		Application.levelAsked = null;
		if (asked != null)
			Load(asked);
	}

	static void Send(string message)
	{
		// The list of active objects is taken before sending, so objects made while the message
		// runs do not receive it this time.
		foreach (var o in GameObject.scene.Where(o => o.active).ToArray())
			o.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Prints each object switched on or off, and each player or camera that moved or turned.</summary>
	static void Report()
	{
		foreach (var o in GameObject.scene)
		{
			var transform = o.transform;
			string state = o.active ? "on" : "off";
			// Cameras and players report position and facing, where facing is left when
			// localScale.x is negative. Every other object reports only on or off.
			if (o.GetComponent<Camera>() != null || o.GetComponent<Doctor>() != null || o.GetComponent<Twilight>() != null)
				state = $"at {transform.position} facing {(transform.localScale.x < 0 ? "left" : "right")}";
			if (seen.TryGetValue(o, out string was) && was != state)
				Console.WriteLine($"{(transform.parent == null ? "" : transform.parent.gameObject.name + "/")}{o.name} {state}");
			seen[o] = state;
		}
	}
}
