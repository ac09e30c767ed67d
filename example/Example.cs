// Plays the engine's part for the game's scripts: builds the objects each scene would hold, sets the fields
// a scene would set, plays frames with a player's input and prints what a player would see.
// The first argument is the score server's address.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game's scripts as the engine would, scene by scene. Each builder resets the scene,
/// and each Engine.Frame then runs Awake and Start for the new components. A touch, mouse-up, key
/// or click set before a frame is handled inside that frame, and a level loaded during the frame
/// shows in Application.loadedLevelName once it ends.
/// </summary>
public static class Example {
	static void Main(string[] args) {
		string server = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";

		Menu();
		Intro("menu");
		foreach (var button in new[] { "coin", "enter", "back" }) {
			// The mouse-up is only queued here; it reaches the button's Camera_Switch during the
			// next frame, after every Update.
			Engine.MouseUp(Find(button));
			Engine.Frame(1);
			Console.WriteLine($"{button} button released: {On()}");
		}
		Menu3D();
		Intro("3D menu");

		// Every pass builds a fresh level for the kill script, so each touch starts from a scene
		// that has not yet loaded anything.
		foreach (var kill in new[] { typeof(Kill_Level_1), typeof(Kill_Level_2), typeof(Kill_Level_3) })
			foreach (var touched in new[] { "respawn", "finish" }) {
				Engine.Touch(Level(kill), Find(touched));
				Engine.Frame(0.5f);
				Console.WriteLine($"{kill.Name}: the player touches {touched}, loads {Application.loadedLevelName}");
			}

		var player = Level(typeof(Kill_Level_1));
		// Sends OnDrawGizmos to the level's behaviours at once, outside any frame, so the markers
		// print before the first frame.
		Engine.DrawGizmos();
		// These are the same fields SwingGoesOutPausesAndComesBack sets to start each swing.
		Find("swing35").GetComponent<RotationhinterBall>().bd = true;
		Find("swing90").GetComponent<Rotation>().Drehung = true;
		// Turns the player to yaw 90, facing +x, so the follow camera has to swing round behind
		// it.
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		for (int frame = 1; frame <= 14; frame++) {
			// On frames 2 and 4, frame / 2 gives 1 and 2, so loot1 is touched first and loot2
			// second.
			if (frame == 2 || frame == 4)
				Engine.Touch(player, Find("loot" + frame / 2));
			Engine.Frame(0.5f);
			foreach (var camera in new[] { "follow", "swing35", "swing90" })
				Console.WriteLine($"{Time.time} s, {camera}: at {Find(camera).transform.position}, angles {Find(camera).transform.eulerAngles}");
		}
		Engine.Touch(player, Find("finish"));
		Engine.Frame(0.5f);
		Console.WriteLine($"finish after {CharacterMotor.FinalTime} s with {CharacterMotor.FinalScore} bits, loads {Application.loadedLevelName}");

		foreach (var board in new[] { typeof(HighScore_1), typeof(HighScore_2) }) {
			Scores(board, server);
			Engine.Frame(0.1f);
			// The eleven backspaces erase up to eleven characters that the board's field starts
			// with, and then the name is typed.
			Input.inputString = new string('\b', 11) + "Player";
			Engine.Frame(0.1f);
			Input.keyDown = "return";
			Engine.Frame(0.1f);
			// After Reset the scene holds only bits, time and board, and Scores gave each of them
			// a GUIText, so GetComponent never returns null here.
			foreach (var o in Engine.scene)
				Console.WriteLine($"{board.Name} {o.name}: {o.GetComponent<GUIText>().text}");
		}
		// After the loop the scene is HighScore_2's, so this click at the middle of the screen
		// goes to that board.
		Input.click = (Screen.width / 2, 300);
		Engine.Frame(0.1f);
		Console.WriteLine($"start button clicked, loads {Application.loadedLevelName}");
	}

	/// <summary>
	/// Returns the first object with that name in creation order; if no object has the name, First
	/// throws InvalidOperationException.
	/// </summary>
	public static GameObject Find(string name) => Engine.scene.First(o => o.name == name);
	/// <summary>
	/// The property pattern skips objects that have no Camera, so the names are those of enabled
	/// cameras, in creation order.
	/// </summary>
	static string On() => string.Join(", ", Engine.scene.Where(o => o.GetComponent<Camera>() is { enabled: true }).Select(o => o.name));
	static void Intro(string scene) {
		float loaded = Time.time;
		foreach (var time in new[] { 1f, 7, 15 }) {
			// Each step asks for the gap up to the mark rather than a fixed length, so the clock
			// lands exactly on it. For example, with the scene loaded at 20 the frames are 1, 6
			// and 8 s long, ending at 21, 27 and 35.
			Engine.Frame(loaded + time - Time.time);
			Console.WriteLine($"{scene} {time} s after it loads: {On()}");
		}
	}
	static Camera[] Cameras(params string[] names) => names.Select(name => new GameObject(name).AddComponent<Camera>()).ToArray();

	// The menu: its five cameras, the intro, and the coin, enter and back buttons
	public static Camera[] Menu() {
		Engine.Reset();
		var cams = Cameras("cam_ga", "cam_happy", "cam_ins", "cam_menu", "cam_submenu");
		// Only cam_submenu starts off, so all five cameras but that one are enabled before the
		// first frame.
		cams[4].enabled = false;
		foreach (var name in new[] { "intro", "coin", "enter", "back" }) {
			var s = new GameObject(name).AddComponent<Camera_Switch>();
			(s.cam_ga, s.cam_happy, s.cam_ins, s.cam_menu, s.cam_submenu) = (cams[0], cams[1], cams[2], cams[3], cams[4]);
			(s.isCoinsInsert, s.isEnterButton, s.isBackButton) = (name == "coin", name == "enter", name == "back");
		}
		return cams;
	}

	public static Camera[] Menu3D() {
		Engine.Reset();
		var cams = Cameras("cam_ga", "cam_happy", "main_cam");
		var s = new GameObject("intro").AddComponent<Camera_Switch_3D>();
		(s.cam_ga, s.cam_happy, s.main_cam) = (cams[0], cams[1], cams[2]);
		return cams;
	}

	// A level: the player, two loot, a Respawn and a Finish, the markers, a follow camera and two swinging cameras
	public static GameObject Level(Type kill) {
		Engine.Reset();
		var player = new GameObject("player");
		player.AddComponent<CharacterMotor>();
		player.AddComponent<Lootscript>();
		// The kill script is added by Type, so Example can run the same level with Kill_Level_1, 2
		// or 3.
		player.AddComponent(kill);
		foreach (var (name, tag, x) in new[] { ("loot1", "loot", 2f), ("loot2", "loot", 4), ("respawn", "Respawn", -4), ("finish", "Finish", 8) })
			new GameObject(name) { tag = tag }.transform.position = new Vector3(x, 0, 0);
		new GameObject("look point").AddComponent<LookPoint>().transform.position = new Vector3(2, 1, 0);
		new GameObject("look target").AddComponent<LookTarget>().transform.position = new Vector3(4, 1, 0);
		new GameObject("move point").AddComponent<MovePoint>().transform.position = new Vector3(6, 1, 0);
		var follow = new GameObject("follow").AddComponent<SmoothFollow>();
		(follow.target, follow.height) = (player.transform, 3);
		var swing35 = new GameObject("swing35").AddComponent<RotationhinterBall>();
		(swing35.@object, swing35.degrees) = (player.transform, 35);
		var swing90 = new GameObject("swing90").AddComponent<Rotation>();
		(swing90.@object, swing90.degrees) = (player.transform, 45);
		// Both swinging cameras start from the same point behind and above the origin.
		swing35.transform.position = swing90.transform.position = new Vector3(0, 2, -10);
		return player;
	}

	// The "Scores" scene: the bits and the time, and a board on the score server; returns the board
	public static MonoBehaviour Scores(Type board, string server) {
		Engine.Reset();
		foreach (var (name, shown) in new[] { ("bits", typeof(Score_Highscore)), ("time", typeof(Zeitnahme_Highscore)) }) {
			var o = new GameObject(name);
			o.AddComponent<GUIText>();
			o.AddComponent(shown);
		}
		var scores = new GameObject("board");
		// dynamic lets one builder fill HighScore_1 and HighScore_2 by field name; a board type
		// without one of these fields throws at run time.
		dynamic b = scores.AddComponent(board);
		b.Scores = scores.AddComponent<GUIText>();
		b.bild1 = b.startneo = new Texture2D();
		b.LifeSkin = new GUISkin();
		// Both URLs are rewritten from the values the board already holds, so only the server part
		// changes.
		b.addScoreUrl = At(server, b.addScoreUrl);
		b.highscoreUrl = At(server, b.highscoreUrl);
		return b;
	}
	// The same folder and file on the given server
	static string At(string server, string url) => server + url.Substring(url.IndexOf('/', "http://".Length) + 1);
}
