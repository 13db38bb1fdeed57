// Stand-in for the Unity engine: objects, components and the scene that holds them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

#pragma warning disable 660, 661 // == treats a destroyed object as null; Equals stays reference equality
	public class Object {
		internal static int count;
		static List<Object> toDestroy = new List<Object>();
		internal int id = ++count;
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy (Object obj) {
			if (obj != null)
				toDestroy.Add(obj);
		}

		internal static void DestroyPending () {
			foreach (Object obj in toDestroy)
				obj.Remove();
			toDestroy.Clear();
		}

		internal virtual void Remove () {
			destroyed = true;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = original.Copy(position - original.transform.position);
			clone.name = original.name + "(Clone)";
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.scene) {
				if (!gameObject.activeInHierarchy)
					continue;
				if (gameObject is T)
					found.Add(gameObject as T);
				foreach (Component component in gameObject.components) {
					if (component is T)
						found.Add(component as T);
				}
			}
			return found.ToArray();
		}

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object obj) {
			return obj != null;
		}
	}
#pragma warning restore 660, 661

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool activeSelf = true;
		public Transform transform;
		public string tag;

		public GameObject (string name) {
			this.name = name;
			// The Transform is kept apart from the components, so GetComponent<Transform> gives
			// null here, while Unity returns the object's Transform.
			transform = new Transform();
			transform.gameObject = this;
			scene.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T)
					return component as T;
			}
			return null;
		}

		/// <summary>
		/// Children are searched whether they are active or not, while Unity's
		/// GetComponentsInChildren skips inactive ones by default.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>();
			T own = GetComponent<T>();
			if (own != null)
				found.Add(own);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject CreatePrimitive (PrimitiveType type) {
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Renderer>();
			Collider collider = primitive.AddComponent<Collider>();
			if (type == PrimitiveType.Plane)
				collider.size = new Vector3(10, 0, 10);
			return primitive;
		}

		internal GameObject Copy (Vector3 offset) {
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.tag = tag;
			copy.transform.position = transform.position + offset;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in components)
				copy.components.Add(component.Copy(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(offset).transform.SetParent(copy.transform);
			return copy;
		}

		internal override void Remove () {
			if (destroyed)
				return;
			base.Remove();
			transform.destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
			scene.Remove(this);
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
		}

		// Host: unloads the scene, as loading a level does.
		internal static void RemoveAll () {
			foreach (GameObject gameObject in scene.ToArray())
				gameObject.Remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy (GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.id = ++count;
			copy.gameObject = owner;
			return copy;
		}

		internal override void Remove () {
			base.Remove();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		internal bool isActiveAndEnabled {
			get { return enabled && !destroyed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		public static void print (object message) {
			Console.WriteLine(message);
		}

		internal override Component Copy (GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
			copy.started = false;
			return copy;
		}

		// Calls the script's method of that name, whatever its access; an exception is printed, as Unity's console does.
		internal void Send (string message, params object[] arguments) {
			if (!isActiveAndEnabled)
				return;
			MethodInfo method;
			if (!messages.TryGetValue((GetType(), message), out method)) {
				method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(GetType(), message)] = method;
			}
			if (method == null)
				return;
			try {
				method.Invoke(this, arguments);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + message + ")");
			}
		}
	}

	public class Transform : Component {
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 euler;
		/// <summary>
		/// position is a plain world-space field, so moving a parent leaves its children where they
		/// are, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles {
			set {
				euler = value;
				rotation = Quaternion.Euler(value.x, value.y, value.z);
			}
		}

		public void Translate (float x, float y, float z) {
			// The move ignores rotation, while Unity's Translate moves along the object's own axes
			// by default.
			position = position + new Vector3(x, y, z);
		}

		public void Rotate (float x, float y, float z) {
			eulerAngles = euler + new Vector3(x, y, z);
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		// Host: builds the scene's hierarchy.
		public void SetParent (Transform parent) {
			// The transform is not taken out of a previous parent's children, and a null parent
			// throws; Unity detaches it in both cases and keeps its world position.
			this.parent = parent;
			parent.children.Add(this);
		}
	}
}
