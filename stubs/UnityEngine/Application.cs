// Stand-in for the Unity engine: scenes in build order, level loading and the frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Application {
		static List<string> sceneNames = new List<string>();
		static List<Action> sceneBuilders = new List<Action>();
		static int levelToLoad = -1;
		public static int loadedLevel;
		public static bool hasQuit;
		public static int frameCount;

		public static string loadedLevelName {
			get { return sceneNames[loadedLevel]; }
		}

		// Host: registers a scene, in build order, with what builds its objects.
		public static void AddScene (string name, Action build) {
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		public static void LoadLevel (string name) {
			// An unknown name gives index -1, so nothing is loaded; Unity logs an error instead.
			LoadLevel(sceneNames.IndexOf(name));
		}

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		public static void Quit () {
			hasQuit = true;
		}

		// Host: one frame of 0.02 s.
		public static void Step () {
			LoadPending();
			frameCount++;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started && behaviour.isActiveAndEnabled) {
					behaviour.started = true;
					// Step sends only Start, FixedUpdate, Update and OnGUI; Unity also calls Awake
					// and OnEnable.
					behaviour.Send("Start");
				}
			}
			behaviours.RemoveAll(behaviour => !behaviour.started);
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour behaviour in behaviours)
					behaviour.Send("FixedUpdate");
				Physics.Step();
			}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Send("Update");
			GUI.labels.Clear();
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Send("OnGUI");
			Object.DestroyPending();
			LoadPending();
			Input.EndFrame();
		}

		static void LoadPending () {
			if (levelToLoad < 0)
				return;
			GameObject.RemoveAll();
			Physics.Clear();
			loadedLevel = levelToLoad;
			levelToLoad = -1;
			sceneBuilders[loadedLevel]();
		}
	}
}
