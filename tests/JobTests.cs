// One short test a job of the game, started as a player starts it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test runs on a new instance, so the Play constructor has already cleared the prefs and
/// loaded the menu with its first frame run.
/// </summary>
public class JobTests : Play {

	[Fact]
	public void MenuPanelsShowSavedOptionsHighscoresAndLocks () {
		// These are saved before any click, so the panels opened next read them.
		PlayerPrefs.SetString("Music", "AUS");
		PlayerPrefs.SetString("Highscore2", "00h:01m:05s:000ms");
		string options = Type("click buttonOptions");
		Assert.Contains("musikToggler: AUS", options);
		// No Multiplayer key is saved, so AUS is the toggle's text for a missing value.
		Assert.Contains("multiplayerToggler: AUS", options);
		string highscores = Type("click buttonHighscores");
		Assert.Contains("highscorelvl2: 00h:01m:05s:000ms", highscores);
		// Host.Screen skips disabled, transparent and off-screen elements, so this text must be
		// hidden once the highscores panel opens.
		Assert.DoesNotContain("musikToggler", highscores);
		Type("click buttonCredits");
		// menustatus is expected to be 3 for Credits, 4 for Quit and 0 for GameStart.
		Assert.Equal(3, Find<OnClick>().menustatus);
		Type("click buttonQuit");
		Assert.Equal(4, Find<OnClick>().menustatus);
		string menu = Type("click buttonGameStart");
		Assert.Equal(0, Find<OnClick>().menustatus);
		Assert.Contains("[closeLevel2]", menu);
		Assert.DoesNotContain("highscorelvl2", menu);
	}

	[Fact]
	public void OptionsToggleAndAreSaved () {
		// From empty prefs, one click each on button1, button2 and button3 in the options turns
		// Music and Geräusche to AUS and Multiplayer to AN.
		string options = Type("click buttonOptions", "click button1", "click button2", "click button3");
		Assert.Contains("musikToggler: AUS", options);
		Assert.Equal("AUS", PlayerPrefs.GetString("Music"));
		Assert.Equal("AUS", PlayerPrefs.GetString("Geräusche"));
		Assert.Equal("AN", PlayerPrefs.GetString("Multiplayer"));
		Type("click button1");
		Assert.Equal("AN", PlayerPrefs.GetString("Music"));
	}

	[Fact]
	public void LockedLevelShowsInfoAndUnlockedOneLoads () {
		Assert.Contains("[closeInfo]", Type("1", "click button2"));
		Assert.Equal("Game", Scene);
		PlayerPrefs.SetString("Highscore1", "00h:01m:00s:000ms");
		// With one minute saved for level 1, a single menu frame removes the lock over level 2.
		Assert.DoesNotContain("[closeLevel2]", Type("1"));
		Type("1", "click button2");
		Assert.Equal("Level2", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void QuitAsksNoThenYes () {
		Type("click buttonQuit", "click noButton");
		Assert.Equal(0, Find<OnClick>().menustatus);
		Assert.False(Application.hasQuit);
		// Only yesButton sets Application.hasQuit; noButton returns to the start panel.
		Type("click buttonQuit", "click yesButton");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void KeyboardTogglesOptionStartsLevelAndAnswersQuit () {
		// A line "1 key" holds the key for one frame, so it counts as one press; in "2 enter" the
		// key counts as pressed only in the first frame. enter must start nothing, since the menu
		// confirms with return.
		Type("2 enter");
		Assert.Equal("Game", Scene);
		Type("1 left", "1 up", "2 enter");
		Assert.False(Application.hasQuit);
		Type("1 left", "1 down");
		Type("1 down", "1 return", "1 down", "1 down", "1 return");
		Assert.Equal("AN", PlayerPrefs.GetString("Multiplayer"));
		// Up twice reaches the quit panel, return opens the question, and right then return answer
		// no, leaving menustatus at 0.
		Type("1 left", "1 up", "1 up", "1 return", "1 right", "1 return");
		Assert.Equal(0, Find<OnClick>().menustatus);
		Assert.False(Application.hasQuit);
		// return opens the level choice, and a second return starts Level1.
		Type("1 return", "1 return");
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void ShortcutsLoadUnlockPauseRestartAndLeave () {
		Type("1 2");
		Assert.Equal("Game", Scene);
		// Holding h, e, y and x for one frame is expected to save one minute as Highscore5, so key
		// 3 then loads Level3.
		Type("1 h e y x", "1 3");
		Assert.Equal("00h:01m:00s:000ms", PlayerPrefs.GetString("Highscore5"));
		Assert.Equal("Level3", Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		// p shows the pause image; while paused, ten frames leave the timer unchanged, and a
		// second p resumes it.
		Assert.Contains("[pauseImage]", Type("1 p", "1"));
		float paused = Find<Timer>().timer;
		Type("10");
		Assert.Equal(paused, Find<Timer>().timer);
		Assert.DoesNotContain("[pauseImage]", Type("1 p", "10"));
		Assert.True(Find<Timer>().timer > paused);
		Type("1 r");
		Assert.True(Find<Timer>().timer < paused);
		Type("1 escape");
		Assert.Equal("Game", Scene);
	}

	[Fact]
	public void MusicPlaysWhileOnAndStopsWhenOff () {
		// Output is captured from the constructor on, and AudioSource.Play prints "play" with the
		// object's name, so the music started in the menu's first frame.
		Assert.Contains("play BackgroundMusic", printed.ToString());
		Type("click buttonOptions", "click button1");
		Assert.False(Find<BackgroundMusic>().GetComponent<AudioSource>().isPlaying);
		Type("click button1");
		Assert.True(Find<BackgroundMusic>().GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlayersMoveAndJumpOnlyFromTheGround () {
		Type("click button1");
		Assert.Null(Object.FindObjectsOfType<PlayerController>().FirstOrDefault(player => player.name == "Player2"));
		PlayerPrefs.SetString("Multiplayer", "AN");
		Type("1 r");
		Transform player1 = Named("Player").transform, player2 = Named("Player2").transform;
		float x1 = player1.position.x, x2 = player2.position.x;
		Type("10 right d");
		Assert.True(player1.position.x > x1 && player2.position.x > x2);
		Type("1 space", "3");
		Assert.True(player1.position.y > 1.2f);
		// A second space while Player1 is still in the air must not add a jump, so the upward
		// velocity stays below 6.
		Type("1 space", "1");
		Assert.True(player1.GetComponent<Rigidbody>().velocity.y < 6);
	}

	[Fact]
	public void TimerSavesABeatenHighscoreAndSlidesTheTextIn () {
		PlayerPrefs.SetString("Highscore1", "00h:00m:01s:000ms");
		// After 30 frames the shown time is 0.6 s and some milliseconds, below the saved one
		// second, so nothing is saved.
		string early = Type("click button1", "30");
		Assert.Contains("00h:00m:00s:6", early);
		Assert.Equal("00h:00m:01s:000ms", PlayerPrefs.GetString("Highscore1"));
		string late = Type("100");
		Assert.Contains("newHighscoreText: New Highscore!", late);
		Assert.StartsWith("00h:00m:02s:", PlayerPrefs.GetString("Highscore1"));
		// Splitting gives one more piece than there are matches, so this counts the LevelManager
		// sound exactly twice.
		Assert.Equal(2, printed.ToString().Split("play LevelManager").Length - 1);
		Assert.Contains("newHighscoreText: New Highscore!", Type("100"));
	}

	[Fact]
	public void DeathFadesInLostInfoAndLock () {
		// Forty frames of right take Player1 off the floor; with no one-minute Highscore1, the
		// game over screen shows the lock and the info text.
		string screen = Type("click button1", "40 right", "100");
		Assert.True(Find<GameOver>().gameOver);
		Assert.True(Find<GameOver>().alpha > 0);
		Assert.Contains("[lost]", screen);
		Assert.Contains("[closeNextLevel]", screen);
		Assert.Contains("info: Your highscore must be at least \n 1 Min to unlock the next level", screen);
	}

	[Fact]
	public void AfterGameOverRestartMenuNextLevelAndBack () {
		// Click ignores visibility, so Restart clicked before game over is expected to leave the
		// timer running above 0.1 s.
		Type("click button1", "10", "click Restart");
		Assert.True(Find<Timer>().timer > 0.1f);
		// Setting player1dead directly ends the game on the next frame.
		Find<GameOver>().player1dead = true;
		Type("1", "click NextLevel");
		Assert.Equal("Level1", Scene);
		Type("click Restart");
		Assert.True(Find<Timer>().timer < 0.1f);
		Find<GameOver>().player1dead = true;
		Type("1", "click Menu");
		Assert.Equal("Game", Scene);
		PlayerPrefs.SetString("Highscore4", "00h:01m:00s:000ms");
		PlayerPrefs.SetString("Highscore5", "00h:01m:00s:000ms");
		Type("1", "click button5");
		Find<GameOver>().player1dead = true;
		Assert.Contains("theEnd: You finished the game!", Type("1", "click NextLevel"));
		Type("click Back");
		Assert.Equal("Game", Scene);
	}

	[Fact]
	public void Level1PlatesReddenFallAndComeBack () {
		Type("click button1");
		// Boden has at least 100 plates. The first plate seen below -10 is kept in fallen, and the
		// condition holds once that same plate is back at exactly 0; some plate must also have
		// turned red along the way.
		Transform[] plates = Enumerable.Range(0, 100).Select(i => Named("Boden").transform.GetChild(i)).ToArray();
		bool reddened = false;
		Transform fallen = null;
		Assert.True(Within(400, () => {
			reddened = reddened || plates.Any(plate => plate.GetComponent<Renderer>().material.color.g < 1);
			fallen = fallen ?? plates.FirstOrDefault(plate => plate.position.y < -10);
			return fallen != null && fallen.position.y == 0;
		}));
		Assert.True(reddened);
	}

	[Fact]
	public void Level2WallsRiseAndPushThePlayerOffTheMovingFloor () {
		PlayerPrefs.SetString("Highscore1", "00h:01m:00s:000ms");
		Type("1", "click button2", "150");
		// After 150 frames a risen wall clone stands at height 0 with z below 15.
		Assert.Contains(Object.FindObjectsOfType<GameObject>(), wall => wall.name == "Object(Clone)" && wall.transform.position.y == 0 && wall.transform.position.z < 15);
		Assert.NotNull(Named("Bottom").transform.GetChild(0).GetComponent<Rigidbody>());
		Assert.True(Within(900, () => Find<GameOver>().player1dead));
		Assert.True(Named("Player").transform.position.y < -10);
		Type("1200");
		Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), wall => wall.name == "Object(Clone)" && wall.transform.position.y == -50);
	}

	[Fact]
	public void Level3SnakePlateKillsAndTheCameraFollows () {
		PlayerPrefs.SetString("Highscore2", "00h:01m:00s:000ms");
		Type("1", "click button3", "20 left");
		Renderer[] plates = Named("Boden").GetComponentsInChildren<Renderer>();
		Assert.Contains(plates, plate => plate.material.color == new Color(0, 0, 0));
		Assert.Contains(plates, plate => plate.material.color == new Color(1, 0, 0));
		Assert.Equal(Named("Player").transform.position.x, Named("Main Camera").transform.position.x);
		Type("20 left");
		Assert.True(Within(100, () => Find<GameOver>().player1dead));
		Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), player => player.name == "Player");
	}

	[Fact]
	public void Level3SnakesOppositeBothPlayersStartAtEitherEdge () {
		PlayerPrefs.SetString("Highscore2", "00h:01m:00s:000ms");
		PlayerPrefs.SetString("Multiplayer", "AN");
		// schlangenVorEnde is private, so reflection reads each snake's chosen start.
		FieldInfo starts = typeof(SnakeAbyss).GetField("schlangenVorEnde", BindingFlags.NonPublic | BindingFlags.Instance);
		// Player2's x and z, then the two starts: each quadrant, with Player1 in the opposite one.
		int[][] cases = { new int[] { 1, -3, -1, 150 }, new int[] { 10, -3, -10, 159 }, new int[] { 1, 3, -1, 150 }, new int[] { 10, 3, -10, 159 } };
		Type("1", "click button3");
		foreach (int[] quadrant in cases) {
			HashSet<int> chosen = new HashSet<int>();
			for (int round = 0; round < 2; round++) {
				Type("1 r");
				Named("Player2").transform.position = new Vector3(quadrant[0], 1, quadrant[1]);
				// Player1 takes the mirror point (11.6 - x, -z): in the first case Player2 is at
				// (1, -3) and Player1 at (10.6, 3).
				Named("Player").transform.position = new Vector3(11.6f - quadrant[0], 1, -quadrant[1]);
				SnakeAbyss snakes = Find<SnakeAbyss>();
				for (int snake = 1; snake < 12; snake++) {
					// uniTimer is set just below the snake's multiple of 200 (199 for snake 1,
					// 2199 for snake 11), then one frame runs; over two restarts the 22 starts
					// must be exactly the listed pair.
					snakes.uniTimer = snake * 200 - 1;
					Type("1");
					chosen.Add(((int[])starts.GetValue(snakes))[snake]);
				}
			}
			Assert.Equal(new HashSet<int> { quadrant[2], quadrant[3] }, chosen);
		}
	}

	[Fact]
	public void Level4CubeLandsAndKillsAndTheFloorGoesWhenTowersStand () {
		PlayerPrefs.SetString("Highscore3", "00h:01m:00s:000ms");
		Type("1", "click button4");
		Assert.True(Within(60, () => Object.FindObjectsOfType<GameObject>().Any(cube => cube.name == "Cube")));
		Transform cube = Named("Cube").transform, player = Named("Player").transform;
		// With the player placed under the cube, one frame later the camera is 10 above it, to
		// three decimals.
		player.position = new Vector3(cube.position.x, 0.5f, cube.position.z);
		Type("1");
		Assert.Equal(player.position.y + 10, Named("Main Camera").transform.position.y, 3);
		Assert.True(Within(400, () => Find<GameOver>().player1dead));
		// A destroyed object compares equal to null, which Host.Frame also relies on.
		Assert.True(player == null);
		Assert.True(Within(300, () => cube.position.y <= 0.5f));
		CubeFalling falling = Find<CubeFalling>();
		Assert.Contains(0.5f, falling.cubeTürme);
		for (int i = 0; i < 80; i++)
			falling.actualTürme[i] = 1.5f;
		Type("1");
		Assert.Null(Named("Boden").transform.GetChild(0).GetComponent<Collider>());
	}

	[Fact]
	public void Level5FireKillsThePlayer () {
		PlayerPrefs.SetString("Highscore4", "00h:01m:00s:000ms");
		Type("1", "click button5");
		Assert.True(Within(700, () => Find<GameOver>().player1dead));
		Assert.Contains(Object.FindObjectsOfType<GameObject>(), fire => fire.name == "Feuer(Clone)");
		Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), player => player.name == "Player");
	}

	[Fact]
	public void SoundsOnlyWhileGeräuscheIsOn () {
		Type("click buttonOptions", "click button2", "click buttonGameStart");
		// Geräusche is off and the output is cleared, so a death run must print no play; with
		// Geräusche on again and a restart, the sounds print.
		printed.GetStringBuilder().Clear();
		Type("click button1", "40 right", "100");
		Assert.DoesNotContain("play", printed.ToString());
		PlayerPrefs.SetString("Geräusche", "AN");
		Type("1 r", "40 right", "100");
		Assert.Contains("play LevelManager", printed.ToString());
		Assert.Contains("play Main Camera", printed.ToString());
	}
}
