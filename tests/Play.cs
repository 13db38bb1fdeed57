// Starts the game as a player does: PlayerPrefs cleared, the example's menu loaded; lines typed as at its prompt.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play {
	protected StringWriter printed = new StringWriter();

	/// <summary>
	/// The captured console and these static settings are reset for every test. Tests share them,
	/// so they run one at a time.
	/// </summary>
	public Play () {
		System.Console.SetOut(printed);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "five-levels-test-prefs.txt");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Host.Start();
	}

	// Types the lines and returns the screen printed after the last.
	protected static string Type (params string[] lines) {
		foreach (string line in lines)
			Host.Run(line);
		return Host.Screen();
	}

	protected static T Find<T> () where T : Object {
		return Object.FindObjectsOfType<T>().First();
	}

	protected static GameObject Named (string name) {
		return Object.FindObjectsOfType<GameObject>().First(gameObject => gameObject.name == name);
	}

	protected static string Scene {
		get { return Application.loadedLevelName; }
	}

	// Runs frames one at a time until the condition holds, at most that many.
	protected static bool Within (int frames, System.Func<bool> condition) {
		for (int i = 0; i < frames; i++) {
			if (condition())
				return true;
			Host.Run("1");
		}
		// The condition is checked once more after the last frame, so a condition met on that
		// frame still counts.
		return condition();
	}
}
