using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine's scene is static state: one class, so the tests run one at a time
public class Jobs {
	static StringWriter Output() {
		var output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	static void Play(int frames, float seconds = 0.5f) {
		for (int i = 0; i < frames; i++)
			Engine.Frame(seconds);
	}

	// A level played for 2.5 s, one loot taken, up to the finish: 500 bits in 2.5 s score 20000
	static void PlayLevel() {
		var player = Example.Level(typeof(Kill_Level_1));
		// SCORE is static and earlier tests may have raised it, so the level starts from zero
		// bits.
		Lootscript.SCORE = 0;
		Engine.Touch(player, Example.Find("loot1"));
		// Start zeroes guiTime in the first frame and each Update adds 0.5, giving 2.0 after these
		// four frames. The finish frame's Update makes it 2.5 before the queued touch copies it
		// into FinalTime.
		Play(4);
		Engine.Touch(player, Example.Find("finish"));
		Engine.Frame(0.5f);
	}

	// The score server's stand-in on a free loopback port, or no server there
	static string Server(bool running = true) {
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		if (running)
			HighscoreServer.Start(port);
		return $"http://127.0.0.1:{port}/";
	}

	[Fact]
	public void MarkersDrawTheirGizmos() {
		Example.Level(typeof(Kill_Level_1));
		var output = Output();
		Engine.DrawGizmos();
		// The lines come in scene order: look point, look target, move point, at the positions
		// Level gives them.
		Assert.Equal("wire sphere (2.00, 1.00, 0.00) 0.25 RGBA(0, 1, 1, 1)\nsolid sphere (4.00, 1.00, 0.00) 0.25 RGBA(0, 1, 1, 1)\n"
			+ "wire sphere (6.00, 1.00, 0.00) 0.25 RGBA(1, 0, 1, 1)\n", output.ToString());
	}

	// The menu loads after 20 s of play
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void IntroCamerasFollowTheClock(bool threeD) {
		// Starting the clock at 20 puts the marks at 5, 7 and 15 s after the scene loads. Each
		// frame steps the clock exactly onto a mark.
		Time.time = 20;
		var cams = threeD ? Example.Menu3D() : Example.Menu();
		foreach (var (time, on) in new[] { (25f, 0), (27f, 1), (35f, 2) }) {
			Engine.Frame(time - Time.time);
			Assert.Equal(cams.Select((c, i) => i == on), cams.Select(c => c.enabled));
		}
	}

	[Fact]
	public void MenuButtonsSwitchCameras() {
		var cams = Example.Menu();
		// One 15 s frame carries the clock through the intro before any button is pressed.
		Engine.Frame(15);
		foreach (var (button, on) in new[] { ("coin", 3), ("enter", 4), ("back", 3) }) {
			Engine.MouseUp(Example.Find(button));
			Engine.Frame(1);
			Assert.Equal(cams.Select((c, i) => i == on), cams.Select(c => c.enabled));
		}
	}

	[Fact]
	public void LootIsTakenForFiveHundredBits() {
		var player = Example.Level(typeof(Kill_Level_1));
		var loot = Example.Find("loot1");
		int before = Lootscript.SCORE;
		var output = Output();
		Engine.Touch(player, loot);
		Play(2);
		// A destroyed object converts to false through Object's implicit bool.
		Assert.True(!loot);
		Assert.DoesNotContain(loot, Engine.scene);
		Assert.Equal($"{before}\n{before + 500}\n", output.ToString());
	}

	[Fact]
	public void FinishKeepsTheLevelsTimeAndBits() {
		PlayLevel();
		Assert.Equal((2.5f, 500f), (CharacterMotor.FinalTime, CharacterMotor.FinalScore));
	}

	[Theory]
	[InlineData(typeof(Kill_Level_1), "Neodrome_Level_01_PreFinal")]
	[InlineData(typeof(Kill_Level_2), "Neodrome_Level_02_PreFinal")]
	[InlineData(typeof(Kill_Level_3), "Neodrome_Level_03_PreFinal")]
	public void FinishLoadsScoresAndRespawnReloadsTheLevel(Type kill, string level) {
		foreach (var (touched, loads) in new[] { ("finish", "Scores"), ("respawn", level) }) {
			// C# evaluates arguments left to right, so Level has built the new scene before Find
			// searches it.
			Engine.Touch(Example.Level(kill), Example.Find(touched));
			Engine.Frame(0.5f);
			Assert.Equal(loads, Application.loadedLevelName);
			// Loading moves every scene object into doomed, and the end of the frame removes them.
			Assert.Empty(Engine.scene);
		}
	}

	[Fact]
	public void ScoreScreenShowsTheBitsAndTheTimeAndThrowsOutsideIntRange() {
		(CharacterMotor.FinalScore, CharacterMotor.guiTime) = (1500.9f, 125.678f);
		Example.Scores(typeof(HighScore_1), Server(false));
		Engine.Frame(0.1f);
		Assert.Equal("Bits:\n1500", Example.Find("bits").GetComponent<GUIText>().text);
		Assert.Equal("Time:\n02:05:67", Example.Find("time").GetComponent<GUIText>().text);
		// A clock far beyond int range makes the next frame throw, and Engine lets the exception
		// reach the test.
		CharacterMotor.guiTime = 1e12f;
		Assert.Throws<OverflowException>(() => Engine.Frame(0.1f));
	}

	[Fact]
	public void FollowCameraSettlesBehindTheTarget() {
		var player = Example.Level(typeof(Kill_Level_1));
		player.transform.position = new Vector3(1, 1, 1);
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		var camera = Example.Find("follow").transform;
		Play(50, 0.1f);
		// With the player at (1, 1, 1) facing +x, 50 frames of 0.1 s leave the camera behind it on
		// -x and above it, looking along +x.
		Assert.Equal((-4, 4, 1), ((int)MathF.Round(camera.position.x), (int)MathF.Round(camera.position.y), (int)MathF.Round(camera.position.z)));
		Assert.Equal(90, camera.eulerAngles.y, 2);
	}

	[Fact]
	public void FollowCameraWithoutTargetStaysPut() {
		Example.Level(typeof(Kill_Level_1));
		var camera = Example.Find("follow");
		camera.GetComponent<SmoothFollow>().target = null;
		Play(2);
		// The camera stays at the origin, where new GameObject put it.
		Assert.Equal(new Vector3(), camera.transform.position);
	}

	// Out to the angle, a pause of one second, and back to where it began
	[Theory]
	[InlineData("swing35", "bd", 35f)]
	[InlineData("swing90", "Drehung", 270f)]
	public void SwingGoesOutPausesAndComesBack(string name, string trigger, float angle) {
		Example.Level(typeof(Kill_Level_1));
		var camera = Example.Find(name).transform;
		var swing = Example.Find(name).GetComponent<MonoBehaviour>();
		var start = camera.position;
		// The trigger field is set by name through reflection because the two swings are different
		// types.
		swing.GetType().GetField(trigger).SetValue(swing, true);
		Play(6);
		Assert.Equal(angle, camera.eulerAngles.y, 2);
		Play(10);
		// Only x and z are compared on the way back.
		Assert.Equal(start.x, camera.position.x, 3);
		Assert.Equal(start.z, camera.position.z, 3);
	}

	[Fact]
	public void Board1KeepsTheTypedNameWithTheLevelsScore() {
		PlayLevel();
		var board = (HighScore_1)Example.Scores(typeof(HighScore_1), Server());
		Engine.Frame(0.1f);
		// Nothing has been posted yet, so the board's display is empty.
		Assert.Equal("", board.Scores.text);
		Input.inputString = new string('\b', 11) + "Ada";
		Engine.Frame(0.1f);
		// HighScore_1 takes two returns before its display shows the posted score.
		for (int i = 0; i < 2; i++) {
			Input.keyDown = "return";
			Engine.Frame(0.1f);
		}
		Assert.Equal("Ada\t20000\n", board.Scores.text);
		Assert.Equal("Ada\t20000\n", new WWW(board.highscoreUrl).text);
	}

	[Fact]
	public void Board2CutsTheNameAndItsButtonLoadsTheMenu() {
		PlayLevel();
		var board = (HighScore_2)Example.Scores(typeof(HighScore_2), Server());
		// The board keeps only the first five letters of the typed name.
		Input.inputString = new string('\b', 11) + "GraceHopper";
		Engine.Frame(0.1f);
		Input.keyDown = "return";
		Engine.Frame(0.1f);
		Assert.Equal("Grace\t20000\n", board.Scores.text);
		// A click away from the button loads nothing.
		Input.click = (100, 20);
		Engine.Frame(0.1f);
		Assert.Null(Application.loadedLevelName);
		Input.click = (Screen.width / 2, 300);
		Engine.Frame(0.1f);
		Assert.Equal("Menu3D_NoIntro_PreFinal", Application.loadedLevelName);
	}

	[Fact]
	public void BoardWithoutServerPrintsItsErrors() {
		PlayLevel();
		var board = (HighScore_1)Example.Scores(typeof(HighScore_1), Server(false));
		var output = Output();
		Engine.Frame(0.1f);
		Input.keyDown = "return";
		Engine.Frame(0.1f);
		Assert.Contains("There was an error getting the high score: ", output.ToString());
		Assert.Contains("There was an error posting the high score: ", output.ToString());
		Assert.Equal("", board.Scores.text);
	}

	[Fact]
	public void ServerKeepsNoScoreHashedWithAnotherKey() {
		string server = Server();
		var post = new WWW(server + "score/addscore1.php?name=Eve&score=99&hash=" + Md5.Md5Sum("Eve99anotherKey"));
		Assert.StartsWith("403", post.error);
		// The rejected score was not kept, so the board stays empty.
		Assert.Equal("", new WWW(server + "score/display1.php").text);
	}
}
