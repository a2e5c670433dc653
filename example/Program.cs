/*
 * The host: does the engine's part around the scripts. It registers the scenes, loads StartGame and
 * runs one frame for each typed command unless the command says otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host {
	public static void Start(bool android) {
		Scenes.Register();
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Engine.quit = false;
		Engine.Load("StartGame");
		Engine.Frame();
	}

	public static void Run(string line) {
		// The split is at the first space only, so everything after the command word stays one
		// argument: "click Button_newgame" gives rest "Button_newgame", and "click 200 300" gives
		// rest "200 300" for Click to split again.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "click":
			Click(rest);
			break;
		case "key":
			// The key counts as held for exactly one frame and is released before the next
			// command. "hold" and "release" split this into two commands, so a key can stay down
			// across several waits.
			Input.held.Add(Key(rest));
			Engine.Frame();
			Input.held.Remove(Key(rest));
			break;
		case "hold":
			Input.held.Add(Key(rest));
			Engine.Frame();
			break;
		case "release":
			Input.held.Remove(Key(rest));
			Engine.Frame();
			break;
		case "type":
			// The text reaches only the text field that has focus during this one frame. It is
			// cleared afterwards so that later frames do not type it again.
			GUI.typed = rest;
			Engine.Frame();
			GUI.typed = null;
			break;
		case "wait":
			// Seconds become frames at 60 a second, rounded: "wait 1.5" runs 90 frames and "wait
			// 0.01" runs 1. The loop ends early once a script has quit, so no frames run after the
			// quit.
			for (int i = (int)Math.Round(double.Parse(rest) * 60); i > 0 && !Engine.quit; i--) {
				Engine.Frame();
			}
			break;
		case "show":
			Show();
			break;
		case "":
			break;
		default:
			Engine.Out.WriteLine("unknown command " + words[0]);
			break;
		}
	}

	static KeyCode Key(string name) {
		// A one-character name gets the Alpha prefix, so "key 3" gives Alpha3. Longer names are
		// matched without regard to case, so "escape" gives Escape.
		return (KeyCode)Enum.Parse(typeof(KeyCode), name.Length == 1 ? "Alpha" + name : name, true);
	}

	// The mouse goes down and up at screen pixel X Y, or at the active object NAME.
	static void Click(string target) {
		string[] xy = target.Split(' ');
		if (xy.Length == 2) {
			Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
		} else {
			GameObject o = GameObject.Find(target);
			if (o == null) {
				Engine.Out.WriteLine("no active object " + target);
				return;
			}
			// The object's world position is turned into screen pixels. The ray that Engine.Frame
			// casts from Input.mousePosition then lands on the object's centre.
			Input.mousePosition = Camera.main.WorldToScreenPoint(o.transform.position);
		}
		// The button is down for one frame only, so it reads as a single press and is not held
		// between commands.
		Input.mouseDown = true;
		Engine.Frame();
		Input.mouseDown = false;
	}

	static void Show() {
		Engine.Out.WriteLine("scene " + Engine.scene + " timeScale " + Time.timeScale);
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy) {
				continue;
			}
			SpriteRenderer r = o.GetComponent<SpriteRenderer>();
			// Checked in this order: no renderer prints "-", a disabled renderer prints "hidden",
			// no sprite prints "none", and otherwise the sprite's name is printed.
			string shows = r == null ? "-" : !r.enabled ? "hidden" : r.sprite == null ? "none" : r.sprite.name;
			List<string> bools = new List<string>();
			if (o.GetComponent<Animator>() != null) {
				foreach (KeyValuePair<string, bool> b in o.GetComponent<Animator>().bools) {
					bools.Add(b.Key + "=" + b.Value);
				}
			}
			Engine.Out.WriteLine("object " + o.name + " " + o.transform.position + " " + shows + (bools.Count > 0 ? " " + string.Join(" ", bools) : ""));
		}
		foreach (string control in GUI.controls) {
			Engine.Out.WriteLine(control);
		}
	}
}

public static class Program {
	public static void Main(string[] args) {
		Host.Start(Array.IndexOf(args, "--android") >= 0);
		string line;
		// Input stops at end of input or as soon as a command has made a script quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Host.Run(line);
		}
	}
}
