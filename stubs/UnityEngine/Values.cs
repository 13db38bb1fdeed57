// Stand-in for the Unity engine: the value types and small helpers that the scripts use.
using System;

namespace UnityEngine {

	public enum PrimitiveType { Cube, Plane }

	public enum KeyCode { Return }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };

		// Rotation about z, then x, then y, as Unity turns Euler angles.
		public static Quaternion Euler (float x, float y, float z) {
			double rad = Math.PI / 360;
			float cx = (float)Math.Cos(x * rad), sx = (float)Math.Sin(x * rad);
			float cy = (float)Math.Cos(y * rad), sy = (float)Math.Sin(y * rad);
			float cz = (float)Math.Cos(z * rad), sz = (float)Math.Sin(z * rad);
			return new Quaternion {
				x = cy * sx * cz + sy * cx * sz,
				y = sy * cx * cz - cy * sx * sz,
				z = cy * cx * sz - sy * sx * cz,
				w = cy * cx * cz + sy * sx * sz
			};
		}
	}

#pragma warning disable 660, 661
	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static bool operator == (Color c1, Color c2) {
			return c1.r == c2.r && c1.g == c2.g && c1.b == c2.b && c1.a == c2.a;
		}

		public static bool operator != (Color c1, Color c2) {
			return !(c1 == c2);
		}
	}
#pragma warning restore 660, 661

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Max (float a, float b) {
			return Math.Max(a, b);
		}

		public static float Min (float a, float b) {
			return Math.Min(a, b);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		// Never returns max, as Unity's Range for ints.
		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Screen {
		/// <summary>
		/// The width stays at 1920 unless it is set, while Unity reports the actual screen or
		/// window width.
		/// </summary>
		public static int width = 1920;
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime {
			// Each frame counts as 0.02 s scaled by timeScale, while Unity's deltaTime is the
			// measured length of the last frame.
			get { return 0.02f * timeScale; }
		}
	}
}
