/*
 * The three scenes the scripts load by name, built in code in place of the engine's scene files.
 * Sprites and sounds are blank placeholders that carry a name. The screen is 400 x 683 pixels and
 * the camera shows x from -2.93 to 2.93 and y from -5 to 5.
 */
using System;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The index plus one is the group number: blue is group 1 and red is group 4. The same order
	/// names the colour buttons and gives horses names such as "blue_1".
	/// </summary>
	static readonly string[] colours = { "blue", "yellow", "green", "red" };

	public static void Register() {
		Engine.Register("StartGame", BuildStartGame);
		Engine.Register("Scene_ChooseColor", BuildChooseColor);
		Engine.Register("PlayingScene", BuildPlayingScene);
	}

	/// <summary>
	/// The GameObject constructor already puts the object in Engine.objects. A parent is set so
	/// that the child is active only while the parent is active.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent == null ? null : parent.transform;
		return o;
	}

	/// <summary>
	/// The sprite takes the object's own name, so "show" prints the object's name until a script
	/// swaps the sprite.
	/// </summary>
	static GameObject Shown(string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject o = Make(name, x, y, z, parent);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return o;
	}

	/// <summary>
	/// The collider is a square of side size centred on the object's position, and its z decides
	/// which box a click hits.
	/// </summary>
	static GameObject Clickable(string name, float x, float y, float z = 0, GameObject parent = null, float size = 1) {
		GameObject o = Shown(name, x, y, z, parent);
		o.AddComponent<Collider2D>().size = new Vector2(size, size);
		return o;
	}

	static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject o = Clickable(name, x, y, z, parent);
		o.AddComponent<ButtonEffect>();
		return o;
	}

	static Sprite[] Sprites(params string[] names) {
		return Array.ConvertAll(names, n => new Sprite(n));
	}

	/// <summary>
	/// The object is tagged MainCamera so that Camera.main finds it. It sits at z -10, in front of
	/// every object in these scenes.
	/// </summary>
	static void Camera() {
		GameObject o = Make("Main Camera", 0, 0, -10);
		o.tag = "MainCamera";
		o.AddComponent<Camera>();
		// global:: picks the game's script class Resolution rather than the UnityEngine.Resolution
		// struct.
		o.AddComponent<global::Resolution>();
	}

	// The sound effects, the music and sound switches and the ads, on the start and playing screens.
	static void Sound(float y) {
		SoundEffectsHelper effects = Make("SoundEffectsHelper", 0, 0).AddComponent<SoundEffectsHelper>();
		effects.HorseStepSound = new AudioClip("step", 1);
		effects.HorseKickSound = new AudioClip("kick", 1);
		effects.HorseBegin = new AudioClip("begin", 1);
		effects.WinSound = new AudioClip("win", 2);
		effects.DiceSound = new AudioClip("dice", 1);
		GameObject music = Make("music", 0, 0);
		// There is one AudioSource per track, and track i lasts 60 + 10·i seconds, so track1 lasts
		// 70 and track3 lasts 90.
		for (int i = 1; i <= Constant.maxMusicFile; i++) {
			music.AddComponent<AudioSource>().clip = new AudioClip("track" + i, 60 + 10 * i);
		}
		ToogleSoundMusic toogle = Make("ToogleSoundMusic", 0, 0).AddComponent<ToogleSoundMusic>();
		toogle.musicButton = Button("music_on", -2.4f, y).transform;
		// The same button is given to both fields.
		toogle.soundButton = toogle.sound = Button("sound_on", -1.4f, y).transform;
		toogle.music = music.transform;
		toogle.musicSprite = Sprites("music_off", "music_on");
		toogle.soundSprite = Sprites("sound_off", "sound_on");
		Make("DFPController", 0, 0).AddComponent<DFPController>();
	}

	static void BuildStartGame() {
		Camera();
		StartGame start = Make("StartGame", 0, 0).AddComponent<StartGame>();
		start.startgame = Button("Button_newgame", 0, 1).transform;
		start.credit = Shown("Credit", 0, 3, -1).transform;
		Button("Button_credit", 0, 0);
		start.quit = Button("Button_Quit", 0, -1).transform;
		Make("ShareLink", 0, 0).AddComponent<ShareLinkScript>();
		Button("Button_Facebook", -1.5f, -3);
		Button("Button_Twitter", 0, -3);
		Button("Button_Rating", 1.5f, -3);
		Sound(4.2f);
	}

	// Colour buttons lie clear of the name fields that ChooseColour draws.
	static void BuildChooseColor() {
		Camera();
		// Index by index the buttons sit at the top left, bottom left, bottom right and top right.
		// This is counter-clockwise from blue, the same order as the horse corners in
		// PlayingScene.
		float[] x = { -1.5f, -1.5f, 1.5f, 1.5f }, y = { 2.5f, -1.5f, -1.5f, 2.5f };
		AIChooseScript ai = Make("AIChoose", 0, 0).AddComponent<AIChooseScript>();
		ai.AITypeSprite = Sprites("Dumb", "Cowardly", "Aggressive", "Wise");
		for (int i = 0; i < 4; i++) {
			GameObject colour = Button(colours[i], x[i], y[i]);
			// Every colour button starts with the "Human" sprite, whatever its name says.
			colour.GetComponent<SpriteRenderer>().sprite = new Sprite("Human");
			ChooseColour choose = colour.AddComponent<ChooseColour>();
			choose.choosePlayerType = colour.transform;
			choose.playerType = Sprites("CPU", "Offline", "Human");
			// The style button takes a name such as "AI_Blue" and sits 1.2 below its colour
			// button. It starts on the first style sprite, "Dumb".
			GameObject style = Button("AI_" + char.ToUpper(colours[i][0]) + colours[i].Substring(1), x[i], y[i] - 1.2f);
			style.GetComponent<SpriteRenderer>().sprite = ai.AITypeSprite[0];
			ai.AIType[i] = style.transform;
		}
		Button("Button_Play", 0, -4.2f).AddComponent<Next>();
	}

	// The track runs counter-clockwise on a ring from blue's start at the top left; each home
	// column runs inward from its colour's last track step, and horses wait in the corners.
	static void BuildPlayingScene() {
		Camera();
		Vector2 centre = new Vector2(0, 0.6f);
		// at turns an angle in degrees and a radius into a point around centre.
		Func<double, float, Vector2> at = (degrees, radius) => new Vector2(centre.x + radius * (float)Math.Cos(degrees * Math.PI / 180), centre.y + radius * (float)Math.Sin(degrees * Math.PI / 180));
		// Step 1 sits at 135°, the top left, and each step adds 360/56 ≈ 6.43°, so the steps go
		// counter-clockwise. Step 15 lands at 225°, the bottom left, and step 56 at about 128.6°,
		// just before step 1.
		Func<int, double> angle = step => 135 + (step - 1) * 360.0 / 56;
		for (int step = 1; step <= 56; step++) {
			// Step 1, for example, lands at about (-1.63, 2.23).
			Vector2 p = at(angle(step), 2.3f);
			Shown("Step_" + step, p.x, p.y).AddComponent<StepScript>();
		}
		GameManager manager = Make("GameManager", 0, 0).AddComponent<GameManager>();
		manager.myTexture = new Texture2D("namebox");
		Transform[] groups = new Transform[4];
		for (int g = 1; g <= 4; g++) {
			// Home columns begin at step 56 for group 1, 14 for group 2, 28 for group 3 and 42 for
			// group 4.
			int entry = g == 1 ? 56 : 14 * (g - 1);
			for (int cell = 1; cell <= 6; cell++) {
				// The home cells move 0.3 inward each time along the entry step's angle: cell 1
				// sits at radius 2.0 and cell 6 at 0.5.
				Vector2 p = at(angle(entry), 2.3f - 0.3f * cell);
				Shown("stable_" + g + "_" + cell, p.x, p.y).AddComponent<StepScript>();
			}
			PlayerManager player = Make("Group" + g, 0, 0).AddComponent<PlayerManager>();
			player.group = g;
			// Corners sit at radius 3.4 at 135°, 225°, 315° and 45°. Group 1 lands at about (-2.4,
			// 3.0).
			Vector2 corner = at(135 + 90 * (g - 1), 3.4f);
			// The medal has z 1, behind the board, and it has no collider, so it never takes a
			// click.
			Medal medal = Shown("Medal" + g, corner.x, corner.y, 1).AddComponent<Medal>();
			medal.medalColor = Sprites("gold", "silver", "bronze");
			player.medal = medal.transform;
			Transform[] horses = new Transform[4];
			for (int h = 0; h < 4; h++) {
				// The four horses form a 2×2 grid 0.15 off the corner, with boxes of side 0.25. At
				// z -0.5 they are nearer the camera than the steps at z 0.
				GameObject horse = Clickable(colours[g - 1] + "_" + (h + 1), corner.x + (h % 2 == 0 ? -0.15f : 0.15f), corner.y + (h < 2 ? 0.15f : -0.15f), -0.5f, null, 0.25f);
				horse.AddComponent<HorseMoving>().horseOfGroup = g;
				horse.AddComponent<HorseKick>();
				horse.AddComponent<Animator>();
				horses[h] = horse.transform;
			}
			player.horse1 = horses[0];
			player.horse2 = horses[1];
			player.horse3 = horses[2];
			player.horse4 = horses[3];
			groups[g - 1] = player.transform;
		}
		manager.Group1 = groups[0];
		manager.Group2 = groups[1];
		manager.Group3 = groups[2];
		manager.Group4 = groups[3];
		// The dice is centred on the ring at z -1. DiceBGTurn sits behind it at z 1 and, having no
		// collider, never takes its clicks.
		GameObject dice = Clickable("Dice", centre.x, centre.y, -1, null, 0.5f);
		dice.tag = "Dice";
		manager.RollingDice = dice.transform;
		dice.AddComponent<Dice>().diceNumList = Sprites("dice1", "dice2", "dice3", "dice4", "dice5", "dice6");
		Shown("DiceBGTurn", centre.x, centre.y, 1).AddComponent<DiceBGTurn>().diceBGTurnSprite = Sprites("turn_none", "turn_blue", "turn_yellow", "turn_green", "turn_red");

		Menu menu = Button("Menu", 2.4f, 4.5f).AddComponent<Menu>();
		// The board's buttons are its children, so they are active only while the board is active.
		// Each later layer is nearer the camera: the buttons at -6, Help at -7, Next at -8, Sure
		// at -9, and Yes and No at -10. Where boxes overlap, a click goes to the topmost layer.
		GameObject board = Shown("MenuBoard", 0, 0.6f, -5);
		manager.Menu = menu.border = board.transform;
		menu.newgame = Clickable("Button_newgame", 0, 2, -6, board).transform;
		menu.restart = Clickable("Button_Restart", 0, 1, -6, board).transform;
		menu.quit = Clickable("Button_Quit", 0, 0, -6, board).transform;
		Clickable("Button_help", 0, -1, -6, board);
		menu.helpScreen = Sprites("help1", "help2", "help3", "help4");
		// A box of side 5 covers the board's buttons, so clicks there reach Help and its Next
		// button instead.
		GameObject help = Clickable("Help", 0, 0.6f, -7, null, 5);
		help.GetComponent<SpriteRenderer>().sprite = menu.helpScreen[0];
		Clickable("Next", 1.8f, -3, -8, help);
		menu.helpMenu = help.transform;
		GameObject sure = Clickable("Sure", 0, 0.6f, -9, null, 2.5f);
		sure.AddComponent<SureScript>();
		Clickable("Yes", -0.7f, 0.6f, -10, sure, 0.8f);
		Clickable("No", 0.7f, 0.6f, -10, sure, 0.8f);
		menu.sure = sure.transform;
		// These toggles sit along the bottom edge rather than at the top.
		Sound(-4.5f);
	}
}
