// Stand-in for the Unity engine: a plain physics step, not a physics engine.
// Rigidbodies fall and move by their velocity; colliders are axis-aligned boxes, rotation left out;
// a Rigidbody is pushed out of what it overlaps, and touching pairs get collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;
		internal Vector3 force;

		/// <summary>
		/// No mass is kept, so a force changes velocity as on a body of mass 1. Unity divides by
		/// the Rigidbody's mass.
		/// </summary>
		public void AddForce (float x, float y, float z) {
			force = force + new Vector3(x, y, z);
		}
	}

	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject;
	}

	internal static class Physics {
		const float step = 0.02f;
		const float gravity = -9.81f;
		const float touchDistance = 0.01f;
		static Dictionary<(int, int), Collider[]> touching = new Dictionary<(int, int), Collider[]>();

		internal static void Clear () {
			touching.Clear();
		}

		// Each collider's box (centre and half size) is read once a step; the bodies' boxes follow their pushes.
		internal static void Step () {
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			int count = colliders.Length;
			Rigidbody[] bodies = new Rigidbody[count];
			Vector3[] centre = new Vector3[count], half = new Vector3[count];
			for (int i = 0; i < count; i++) {
				Transform transform = colliders[i].transform;
				bodies[i] = colliders[i].GetComponent<Rigidbody>();
				half[i] = new Vector3(Math.Abs(colliders[i].size.x * transform.localScale.x), Math.Abs(colliders[i].size.y * transform.localScale.y), Math.Abs(colliders[i].size.z * transform.localScale.z)) * 0.5f;
			}
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) {
				body.velocity = body.velocity + body.force * step + new Vector3(0, gravity * step, 0);
				body.force = new Vector3();
				body.transform.position = body.transform.position + body.velocity * step;
			}
			for (int i = 0; i < count; i++)
				centre[i] = colliders[i].transform.position;

			// Sorted by height, so that a body is checked only against the boxes within reach of it.
			float[] heights = new float[count];
			int[] order = new int[count];
			float reach = touchDistance;
			for (int i = 0; i < count; i++) {
				heights[i] = centre[i].y;
				order[i] = i;
				reach = Math.Max(reach, 2 * half[i].y + touchDistance);
			}
			Array.Sort(heights, order);

			for (int a = 0; a < count; a++) {
				if (bodies[a] == null)
					continue;
				for (int k = First(heights, centre[a].y - reach); k < count && heights[k] <= centre[a].y + reach; k++) {
					int b = order[k];
					if (b != a)
						PushOut(bodies[a], ref centre[a], Overlap(centre[a], half[a], centre[b], half[b]), centre[b]);
				}
			}

			Dictionary<(int, int), Collider[]> now = new Dictionary<(int, int), Collider[]>();
			for (int a = 0; a < count; a++) {
				if (bodies[a] == null)
					continue;
				for (int k = First(heights, centre[a].y - reach); k < count && heights[k] <= centre[a].y + reach; k++) {
					int b = order[k];
					if (b == a || (bodies[b] != null && b < a))
						continue;
					Vector3 overlap = Overlap(centre[a], half[a], centre[b], half[b]);
					if (overlap.x >= -touchDistance && overlap.y >= -touchDistance && overlap.z >= -touchDistance)
						now[(colliders[a].id, colliders[b].id)] = new Collider[] { colliders[a], colliders[b] };
				}
			}
			foreach (KeyValuePair<(int, int), Collider[]> pair in now)
				Send(touching.ContainsKey(pair.Key) ? "OnCollisionStay" : "OnCollisionEnter", pair.Value[0], pair.Value[1]);
			foreach (KeyValuePair<(int, int), Collider[]> pair in touching) {
				if (!now.ContainsKey(pair.Key))
					Send("OnCollisionExit", pair.Value[0], pair.Value[1]);
			}
			touching = now;
		}

		// The first index whose height is at least that.
		static int First (float[] heights, float height) {
			int low = 0, high = heights.Length;
			while (low < high) {
				int middle = (low + high) / 2;
				if (heights[middle] < height)
					low = middle + 1;
				else
					high = middle;
			}
			return low;
		}

		// How far two boxes overlap on each axis; negative where there is a gap.
		static Vector3 Overlap (Vector3 centreA, Vector3 halfA, Vector3 centreB, Vector3 halfB) {
			return new Vector3(halfA.x + halfB.x - Math.Abs(centreA.x - centreB.x), halfA.y + halfB.y - Math.Abs(centreA.y - centreB.y), halfA.z + halfB.z - Math.Abs(centreA.z - centreB.z));
		}

		// Moves the body out along the axis of least overlap; it loses its velocity along that axis.
		static void PushOut (Rigidbody body, ref Vector3 position, Vector3 overlap, Vector3 other) {
			// Boxes that only touch are not pushed apart, and no friction is applied, unlike
			// Unity's default physics material.
			if (overlap.x <= 0 || overlap.y <= 0 || overlap.z <= 0)
				return;
			if (overlap.x <= overlap.y && overlap.x <= overlap.z) {
				position.x += position.x < other.x ? -overlap.x : overlap.x;
				body.velocity.x = 0;
			}
			else if (overlap.y <= overlap.z) {
				position.y += position.y < other.y ? -overlap.y : overlap.y;
				body.velocity.y = 0;
			}
			else {
				position.z += position.z < other.z ? -overlap.z : overlap.z;
				body.velocity.z = 0;
			}
			body.transform.position = position;
		}

		// To the scripts of both objects, each Collision naming the other one.
		static void Send (string message, Collider a, Collider b) {
			SendTo(a.gameObject, message, new Collision { collider = b, gameObject = b.gameObject });
			SendTo(b.gameObject, message, new Collision { collider = a, gameObject = a.gameObject });
		}

		static void SendTo (GameObject target, string message, Collision collision) {
			if (target == null)
				return;
			foreach (Component component in target.components.ToArray()) {
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Send(message, collision);
			}
		}
	}
}
