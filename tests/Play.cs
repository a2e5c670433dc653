using System.IO;
using UnityEngine;
using Xunit;

// The game's statics live on between scenes, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the example host does, with the same typed commands.
static class Play {
	static StringWriter output;
	public static string Out { get { return output.ToString(); } }

	public static void Start(string prefs = "", bool android = false) {
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs);
		PlayerPrefs.Reload();
		Engine.Out = output = new StringWriter();
		Host.Start(android);
	}

	public static void Do(params string[] commands) {
		foreach (string command in commands) {
			Host.Run(command);
		}
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	// clicks: how many times each colour, then its style button, is clicked (blue, yellow, green, red).
	public static void NewGame(int[] types, int[] styles = null, string prefs = "", bool android = false) {
		Start(prefs, android);
		Do("click Button_newgame", "wait 0.4");
		string[] colours = { "blue", "yellow", "green", "red" }, buttons = { "AI_Blue", "AI_Yellow", "AI_Green", "AI_Red" };
		for (int i = 0; i < 4; i++) {
			for (int n = 0; n < types[i]; n++) {
				Do("click " + colours[i]);
			}
			for (int n = 0; styles != null && n < styles[i]; n++) {
				Do("click " + buttons[i]);
			}
		}
		Do("click Button_Play", "wait 0.4");
	}

	public const int Human = 0, CPU = 1, Offline = 2;

	// Blue and yellow play, green and red are Offline.
	public static void TwoHumans(string prefs = "") {
		NewGame(new[] { Human, Human, Offline, Offline }, null, prefs);
	}

	public static void WaitMove() {
		do {
			Do("wait 0.1");
		} while (GameManager.isMoving);
	}

	public static void Roll(int number) { Do("hold " + number, "click Dice", "release " + number); }

	// Each roll is set, then the horse is clicked and its walk waited out.
	public static void Walk(string horse, params int[] rolls) {
		foreach (int number in rolls) {
			Roll(number);
			Do("click " + horse);
			WaitMove();
		}
	}

	public static HorseMoving Horse(string name) { return Find(name).GetComponent<HorseMoving>(); }
	public static string At(string horse) { return Horse(horse).standStep == null ? "waiting" : Horse(horse).standStep.name; }
	public static PlayerManager Group(int group) { return Find("Group" + group).GetComponent<PlayerManager>(); }
}
