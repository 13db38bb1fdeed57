// Stand-in for the Unity engine: what is seen and heard, without a renderer or a speaker.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy (GameObject owner) {
			Renderer copy = (Renderer)base.Copy(owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	// Prints "play <object name>" where Unity would play the clip.
	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			Console.WriteLine("play " + name);
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class CanvasRenderer : Component {
		Color color = new Color(1, 1, 1, 1);

		public void SetColor (Color color) {
			this.color = color;
		}

		public Color GetColor () {
			return color;
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		// Host: the labels drawn in the last frame's OnGUI.
		public static List<string> labels = new List<string>();

		public static void Label (Rect position, string text, GUIStyle style) {
			labels.Add(text);
		}
	}
}
