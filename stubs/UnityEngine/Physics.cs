// Stand-in for the Unity engine: a plain physics step, not a physics engine.
// Rigidbodies fall and move by their velocity; colliders are axis-aligned boxes, rotation left out;
// a Rigidbody is pushed out of what it overlaps, and touching pairs get collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce (float x, float y, float z) {
			force = force + new Vector3(x, y, z);
		}
	}

	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 halfSize {
			get { return new Vector3(Math.Abs(size.x * transform.localScale.x), Math.Abs(size.y * transform.localScale.y), Math.Abs(size.z * transform.localScale.z)) * 0.5f; }
		}

		// How far the two boxes overlap on each axis; negative where there is a gap.
		internal Vector3 Overlap (Collider other) {
			Vector3 distance = transform.position - other.transform.position;
			Vector3 reach = halfSize + other.halfSize;
			return new Vector3(reach.x - Math.Abs(distance.x), reach.y - Math.Abs(distance.y), reach.z - Math.Abs(distance.z));
		}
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

		internal static void Step () {
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) {
				body.velocity = body.velocity + body.force * step + new Vector3(0, gravity * step, 0);
				body.force = new Vector3();
				body.transform.position = body.transform.position + body.velocity * step;
				Collider own = body.GetComponent<Collider>();
				if (own == null)
					continue;
				foreach (Collider other in colliders) {
					if (other.gameObject != body.gameObject)
						PushOut(body, own, other);
				}
			}

			Dictionary<(int, int), Collider[]> now = new Dictionary<(int, int), Collider[]>();
			foreach (Collider a in colliders) {
				if (a.GetComponent<Rigidbody>() == null)
					continue;
				foreach (Collider b in colliders) {
					if (b.gameObject == a.gameObject || (b.GetComponent<Rigidbody>() != null && b.id < a.id))
						continue;
					Vector3 overlap = a.Overlap(b);
					if (overlap.x >= -touchDistance && overlap.y >= -touchDistance && overlap.z >= -touchDistance)
						now[(a.id, b.id)] = new Collider[] { a, b };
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

		// Moves the body out along the axis of least overlap; it loses its velocity along that axis.
		static void PushOut (Rigidbody body, Collider own, Collider other) {
			Vector3 overlap = own.Overlap(other);
			if (overlap.x <= 0 || overlap.y <= 0 || overlap.z <= 0)
				return;
			Vector3 position = body.transform.position;
			Vector3 distance = position - other.transform.position;
			if (overlap.x <= overlap.y && overlap.x <= overlap.z) {
				position.x += distance.x < 0 ? -overlap.x : overlap.x;
				body.velocity.x = 0;
			}
			else if (overlap.y <= overlap.z) {
				position.y += distance.y < 0 ? -overlap.y : overlap.y;
				body.velocity.y = 0;
			}
			else {
				position.z += distance.z < 0 ? -overlap.z : overlap.z;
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
