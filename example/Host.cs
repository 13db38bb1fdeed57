// The host's part of Unity: the scenes in build order, the input axes, typed lines and the screen.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host {
	static bool registered;

	// Registers the scenes and axes once, then loads the menu and runs its first frame.
	public static void Start () {
		if (!registered) {
			registered = true;
			Application.AddScene("Game", Scenes.Game);
			for (int level = 1; level <= 5; level++) {
				int number = level;
				Application.AddScene("Level" + number, () => Scenes.Level(number));
			}
			Application.AddScene("End", Scenes.End);
			Input.BindAxis("Player1Horizontal", "left", "right");
			Input.BindAxis("Player1Vertical", "down", "up");
			Input.BindAxis("Player1Jump", null, "space");
			Input.BindAxis("Player2Horizontal", "a", "d");
			Input.BindAxis("Player2Vertical", "s", "w");
			Input.BindAxis("Player2Jump", null, "q");
			Input.BindAxis("GoToLevel1", null, "1");
			for (int level = 2; level <= 5; level++)
				Input.BindAxis("GoToLevel" + level + " (if enabled)", null, level.ToString());
			Input.BindAxis("Restart", null, "r");
			Input.BindAxis("Menü", null, "escape");
			Input.BindAxis("Pause", null, "p");
		}
		Application.hasQuit = false;
		Application.LoadLevel("Game");
		Application.Step();
	}

	// "N key key ...": N frames with those keys held; "click NAME": clicks that button, then one frame.
	// A frame that loads a level is followed by the new scene's first frame, the first that Unity would show of it.
	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames;
		bool loaded = false;
		if (words.Length == 2 && words[0] == "click") {
			Click(words[1]);
			loaded = Frame();
		}
		else if (words.Length > 0 && int.TryParse(words[0], out frames)) {
			Input.SetKeys(words[1..]);
			for (int i = 0; i < frames && !Application.hasQuit; i++)
				loaded = Frame();
			Input.SetKeys();
		}
		else if (words.Length > 0) {
			Console.WriteLine("type: N [key ...]  or  click NAME");
		}
		if (loaded && !Application.hasQuit)
			Application.Step();
	}

	// One frame; true when it ended by loading a level.
	static bool Frame () {
		GameObject any = Object.FindObjectsOfType<GameObject>()[0];
		Application.Step();
		return any == null;
	}

	static void Click (string name) {
		foreach (Button button in Object.FindObjectsOfType<Button>()) {
			if (button.name == name) {
				button.onClick.Invoke();
				return;
			}
		}
		Console.WriteLine("no button " + name);
	}

	// What would be on screen: texts, images and buttons (not transparent, not moved off-screen), GUI labels and the players.
	public static string Screen () {
		StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + " frame " + Application.frameCount + "\n");
		foreach (Behaviour element in Object.FindObjectsOfType<Behaviour>()) {
			CanvasRenderer canvas = element.GetComponent<CanvasRenderer>();
			float x = element.transform.position.x;
			if (!element.enabled || (canvas != null && canvas.GetColor().a <= 0) || x < 0 || x > UnityEngine.Screen.width)
				continue;
			if (element is Text)
				screen.Append(element.name + ": " + ((Text)element).text + "\n");
			if (element is RawImage)
				screen.Append("[" + element.name + "]\n");
			if (element is Button)
				screen.Append("button " + element.name + "\n");
		}
		foreach (string label in GUI.labels)
			screen.Append(label + "\n");
		foreach (PlayerController player in Object.FindObjectsOfType<PlayerController>())
			screen.Append(player.name + " " + player.transform.position + "\n");
		return screen.ToString().TrimEnd();
	}
}
