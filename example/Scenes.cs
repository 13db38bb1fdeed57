// The scenes in build order, built in code the way the scripts expect: blank objects, no art.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one scene from scratch out of bare GameObjects and hands every script the
/// objects it reads through its public fields. Application.LoadPending runs the builder before that
/// frame sends Start, so those fields are already set when any Start runs.
/// </summary>
public static class Scenes {

	// 0: the menu.
	public static void Game () {
		GameObject manager = new GameObject("LevelManager");
		OnClick onClick = manager.AddComponent<OnClick>();
		CloseLevels closeLevels = manager.AddComponent<CloseLevels>();
		KeyMenu keyMenu = manager.AddComponent<KeyMenu>();
		// The stub AudioSource prints "play " followed by its object's name, so a sound played
		// from here shows as "play LevelManager".
		manager.AddComponent<AudioSource>();
		GameObject music = new GameObject("BackgroundMusic");
		music.AddComponent<BackgroundMusic>();
		music.AddComponent<AudioSource>();
		new GameObject("KeyControl").AddComponent<KeyControl>();

		// The menu's texts and pointer images start disabled, so Host.Screen leaves them out until
		// a script enables them.
		onClick.multiplayerToggler = MakeText("multiplayerToggler", false);
		onClick.musikToggler = MakeText("musikToggler", false);
		onClick.geräuscheToggler = MakeText("geräuscheToggler", false);
		onClick.highscorelvl1 = MakeText("highscorelvl1", false);
		onClick.highscorelvl2 = MakeText("highscorelvl2", false);
		onClick.highscorelvl3 = MakeText("highscorelvl3", false);
		onClick.highscorelvl4 = MakeText("highscorelvl4", false);
		onClick.highscorelvl5 = MakeText("highscorelvl5", false);
		onClick.closeInfo = MakeImage("closeInfo", false);
		// The lock images start enabled and are handed over as their GameObjects, the type that
		// CloseLevels' fields take.
		closeLevels.closeLevel2 = MakeImage("closeLevel2", true).gameObject;
		closeLevels.closeLevel3 = MakeImage("closeLevel3", true).gameObject;
		closeLevels.closeLevel4 = MakeImage("closeLevel4", true).gameObject;
		closeLevels.closeLevel5 = MakeImage("closeLevel5", true).gameObject;

		keyMenu.levelmanager = manager;
		// Each listener is a method of this one OnClick, bound at build time, and Host.Click
		// matches the button's name, so "click buttonGameStart" calls onClick.menuStatus1.
		keyMenu.buttonGameStart = MakeButton("buttonGameStart", onClick.menuStatus1);
		keyMenu.buttonOptions = MakeButton("buttonOptions", onClick.menuStatus2);
		keyMenu.buttonHighscores = MakeButton("buttonHighscores", onClick.menuStatus3);
		keyMenu.buttonCredits = MakeButton("buttonCredits", onClick.menuStatus4);
		keyMenu.buttonQuit = MakeButton("buttonQuit", onClick.menuStatus5);
		keyMenu.button1 = MakeButton("button1", onClick.Button1);
		keyMenu.button2 = MakeButton("button2", onClick.Button2);
		keyMenu.button3 = MakeButton("button3", onClick.Button3);
		keyMenu.button4 = MakeButton("button4", onClick.Button4);
		keyMenu.button5 = MakeButton("button5", onClick.Button5);
		keyMenu.yesButton = MakeButton("yesButton", onClick.QuitGame);
		keyMenu.noButton = MakeButton("noButton", onClick.NoButton);
		keyMenu.anvisierung1 = MakeImage("anvisierung1", false);
		keyMenu.anvisierung2 = MakeImage("anvisierung2", false);
		keyMenu.anvisierung3 = MakeImage("anvisierung3", false);
		keyMenu.anvisierung4 = MakeImage("anvisierung4", false);
		keyMenu.anvisierung5 = MakeImage("anvisierung5", false);
		keyMenu.anvisierung6 = MakeImage("anvisierung6", false);
		keyMenu.anvisierung7 = MakeImage("anvisierung7", false);
		keyMenu.preAnvisierung1 = MakeImage("preAnvisierung1", false);
		keyMenu.preAnvisierung2 = MakeImage("preAnvisierung2", false);
		keyMenu.preAnvisierung3 = MakeImage("preAnvisierung3", false);
	}

	// 1 to 5: what every level has, then the level's own camera and hazard.
	public static void Level (int number) {
		GameObject manager = new GameObject("LevelManager");
		GameOver gameOver = manager.AddComponent<GameOver>();
		Timer timer = manager.AddComponent<Timer>();
		OnClick onClick = manager.AddComponent<OnClick>();
		manager.AddComponent<AudioSource>();
		GameObject camera = new GameObject("Main Camera");
		// Every level's camera starts at height 10, the same value passed as manuellY to
		// CameraFollowsPlayer below.
		camera.transform.position = new Vector3(0, 10, -10);
		CloseNextLevel closeNextLevel = camera.AddComponent<CloseNextLevel>();
		camera.AddComponent<AudioSource>();
		// The pause image starts disabled, and the KeyControl that receives it sits on its own
		// object.
		new GameObject("KeyControl").AddComponent<KeyControl>().pauseImage = MakeImage("pauseImage", false);

		// lost, closeNextLevel and info go through Faded, so Host.Screen hides them once their
		// color's alpha is 0, even while they are enabled.
		gameOver.lost = Faded(MakeImage("lost", true));
		// The chained assignment hands the same object to both GameOver and CloseNextLevel.
		gameOver.closeNextLevel = closeNextLevel.closeNextLevel = Faded(MakeImage("closeNextLevel", true));
		// Faded returns the GameObject, so the Text is fetched back from it.
		gameOver.info = Faded(MakeText("info", true)).GetComponent<Text>();
		timer.newHighscoreText = MakeText("newHighscoreText", true).gameObject;
		timer.newHighscoreText.GetComponent<Text>().text = "New Highscore!";
		// x = 960 lies inside Host.Screen's range of 0 to 1920, so this enabled text is listed
		// unless a script disables it or moves it outside that range.
		timer.newHighscoreText.transform.position = new Vector3(960, 0, 0);
		onClick.levelmanager = manager;
		onClick.mainCamera = camera;
		// These buttons are kept only through their listeners, and Host.Click finds them by name
		// among all Buttons in the scene.
		MakeButton("Restart", onClick.Restart);
		MakeButton("Menu", onClick.Menu);
		MakeButton("NextLevel", onClick.NextLevel);
		MakeButton("Back", onClick.Back);

		// Floors are 1 thick; the players stand on them: Level2's top at -0.5, Level4's at 0, the others' at 0.5.
		Vector3[] starts1 = { new Vector3(-1.5f, 1, -0.5f), new Vector3(-2, 0, 0), new Vector3(7.8f, 1, 1.5f), new Vector3(4, 0.5f, 4), new Vector3(0, 0.5f, 0) };
		Vector3[] starts2 = { new Vector3(1.5f, 1, -0.5f), new Vector3(2, 0, 0), new Vector3(7.8f, 1, -1.5f), new Vector3(2, 0.5f, 4), new Vector3(3, 0.5f, 3) };
		// number runs from 1 to 5 from Host.Start and picks index 0 to 4, so Level 3 puts the
		// players at (7.8, 1, 1.5) and (7.8, 1, -1.5).
		GameObject player1 = MakePlayer("Player", starts1[number - 1], manager, number);
		GameObject player2 = MakePlayer("Player2", starts2[number - 1], manager, number);
		// Only Player2 carries Multiplayer.
		player2.AddComponent<Multiplayer>();

		// Levels 3 and 4 get their own follow scripts. The rest share CameraFollowsPlayer and are
		// the only ones given manuellY.
		if (number == 3) {
			CameraFollowPlayerLvl3 follow = camera.AddComponent<CameraFollowPlayerLvl3>();
			follow.player1 = player1;
			follow.player2 = player2;
			follow.levelManager = manager;
		}
		else if (number == 4) {
			CameraFollowPlayerLvl4 follow = camera.AddComponent<CameraFollowPlayerLvl4>();
			follow.player1 = player1;
			follow.player2 = player2;
			follow.levelManager = manager;
		}
		else {
			CameraFollowsPlayer follow = camera.AddComponent<CameraFollowsPlayer>();
			follow.player1 = player1;
			follow.player2 = player2;
			follow.levelManager = manager;
			follow.manuellY = 10;
		}

		// The hazard script sits on Boden. Plates made with Boden as their parent share its active
		// state, because the stub's activeInHierarchy checks each parent.
		GameObject hazard = new GameObject("Boden");
		if (number == 1) {
			hazard.AddComponent<PlatteFalling>();
			// i % 10 gives x and the integer i / 10 gives z, each minus 4.5, so the 10 by 10 grid
			// spans -4.5 to 4.5; i = 23 lands at x -1.5, z -2.5.
			for (int i = 0; i < 100; i++)
				MakePlatte(hazard, i % 10 - 4.5f, 0, i / 10 - 4.5f, 1, 1);
		}
		if (number == 2) {
			// The wall templates wait out of play; MoveAndFall raises their clones at z = 15.
			hazard.AddComponent<MoveAndFall>();
			float[] widths = { 1, 10, 7.5f, 5 };
			foreach (float width in widths)
				MakePlatte(hazard, 0, -100, -100, width, 1).name = "Object";
			GameObject bottom = new GameObject("Bottom");
			bottom.AddComponent<BottomMove>();
			// 25 strips, 20 wide and 7.9 deep, centered at z = -1, 7, 15 and so on up to 191, with
			// 0.1 between neighbours. At y = -1 their top is at -0.5.
			for (int i = 0; i < 25; i++)
				MakePlatte(bottom, 0, -1, -1 + 8 * i, 20, 7.9f);
		}
		if (number == 3) {
			// Index % 10 along z, index / 10 along x, around x = 5.8, z = 0.
			SnakeAbyss snakes = hazard.AddComponent<SnakeAbyss>();
			snakes.player1 = player1;
			snakes.player2 = player2;
			snakes.levelManager = manager;
			for (int i = 0; i < 150; i++) {
				// / binds before + and i / 10 is integer division, so i = 73 gives x = 5.8 + 7 - 7
				// = 5.8 and z = 3 - 4.5 = -1.5.
				GameObject platte = MakePlatte(hazard, 5.8f + i / 10 - 7, 0, i % 10 - 4.5f, 1, 1);
				// Every plate gets its own CollisionAbyss holding both players and the manager,
				// plus its own AudioSource.
				CollisionAbyss abyss = platte.AddComponent<CollisionAbyss>();
				abyss.levelManager = manager;
				abyss.player = player1;
				abyss.player2 = player2;
				platte.AddComponent<AudioSource>();
			}
		}
		if (number == 4) {
			hazard.AddComponent<CubeFalling>().Player = player1;
			// x = i % 9 and z = i / 9, so i = 40 lands at x 4, z 4.
			for (int i = 0; i < 80; i++)
				MakePlatte(hazard, i % 9, -0.5f, i / 9, 1, 1);
		}
		if (number == 5) {
			// The fire templates wait out of play; the walls don't stop them, as neither has a Rigidbody.
			hazard.AddComponent<Spawn_Move>();
			for (int i = 0; i < 4; i++) {
				// The four fires wait at x = 0, 5, 10 and 15, with y = -100 and z = 100, and each
				// has a CollisionFireObject that knows the manager.
				GameObject fire = MakePlatte(hazard, 5 * i, -100, 100, 1, 1);
				fire.name = "Feuer";
				fire.AddComponent<CollisionFireObject>().levelManager = manager;
				fire.AddComponent<AudioSource>();
			}
			// The 20 by 20 floor and the walls have no parent, so they stay at the scene's root.
			MakePlatte(null, 0, -0.5f, 0, 20, 20);
			// Each wall is 1 thick and 22 long and is centered 10.5 from the middle. It lies just
			// outside the floor's edge at 10, and the four walls overlap at the corners.
			GameObject[] walls = { MakePlatte(null, 10.5f, 2, 0, 1, 22), MakePlatte(null, -10.5f, 2, 0, 1, 22), MakePlatte(null, 0, 2, 10.5f, 22, 1), MakePlatte(null, 0, 2, -10.5f, 22, 1) };
			for (int i = 0; i < 4; i++) {
				walls[i].name = "Wall " + (i + 1);
				// localScale is a field of the stub's Transform, so its y can be set in place.
				// Each wall becomes 4 tall around y = 2, so it reaches from 0 to 4.
				walls[i].transform.localScale.y = 4;
			}
		}
	}

	// 6: reached by NextLevel after Level5.
	public static void End () {
		GameObject manager = new GameObject("LevelManager");
		OnClick onClick = manager.AddComponent<OnClick>();
		manager.AddComponent<AudioSource>();
		// The end screen shows one enabled text and a Back button.
		MakeText("theEnd", true).text = "You finished the game!";
		MakeButton("Back", onClick.Back);
	}

	static GameObject MakePlayer (string name, Vector3 position, GameObject manager, int level) {
		GameObject player = new GameObject(name);
		// Players are placed directly by position, and each one comes with a Rigidbody, a Collider
		// and a Renderer.
		player.transform.position = position;
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<Renderer>();
		player.AddComponent<PlayerController>();
		// Only Level 4 players get CrushPlayer and an AudioSource of their own.
		if (level == 4) {
			player.AddComponent<CrushPlayer>().levelManager = manager;
			player.AddComponent<AudioSource>();
		}
		return player;
	}

	static GameObject MakePlatte (GameObject parent, float x, float y, float z, float width, float depth) {
		// CreatePrimitive gives the cube its Renderer and Collider and names it after the type,
		// which the next line replaces.
		GameObject platte = GameObject.CreatePrimitive(PrimitiveType.Cube);
		platte.name = "Platte";
		platte.transform.position = new Vector3(x, y, z);
		// Height is always 1; width runs along x and depth along z.
		platte.transform.localScale = new Vector3(width, 1, depth);
		// The stub's SetParent leaves the position as given, so x, y and z are world coordinates
		// either way.
		if (parent != null)
			platte.transform.SetParent(parent.transform);
		return platte;
	}

	static Text MakeText (string name, bool enabled) {
		Text text = new GameObject(name).AddComponent<Text>();
		// Host.Screen skips a disabled Text or RawImage, but its object stays in the scene.
		text.enabled = enabled;
		return text;
	}

	static RawImage MakeImage (string name, bool enabled) {
		RawImage image = new GameObject(name).AddComponent<RawImage>();
		image.enabled = enabled;
		return image;
	}

	static GameObject Faded (Behaviour element) {
		// CanvasRenderer starts with alpha 1, so a faded element still shows until its color is
		// set with alpha 0 or less.
		element.gameObject.AddComponent<CanvasRenderer>();
		return element.gameObject;
	}

	static Button MakeButton (string name, Action onClick) {
		Button button = new GameObject(name).AddComponent<Button>();
		// The listener is the bound method passed in, and Host.Click invokes it directly.
		button.onClick.AddListener(onClick);
		return button;
	}
}
