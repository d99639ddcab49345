// Stand-in for the Unity engine, which can't be had here: the scene's objects and their
// components, with only the members that the game's scripts and the console host in example/ use.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Takes a GameObject out of the scene at once; its references then compare equal to null.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if ((object)gameObject == null) return;
			GameObject.scene.Remove(gameObject);
			foreach (Component component in gameObject.components) component.destroyed = true;
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject gameObject in GameObject.scene) {
				Component component = gameObject.GetComponent(type);
				if (component != null) return component;
			}
			return null;
		}

		public static bool operator ==(Object a, Object b) {
			bool aIsNull = (object)a == null || a.destroyed;
			bool bIsNull = (object)b == null || b.destroyed;
			if (aIsNull || bIsNull) return aIsNull && bIsNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object obj) {
			return obj != null;
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// The live objects, in the order they were made. The host fills it when it loads a scene.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		public string tag;
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Rigidbody rigidbody {
			get { return (Rigidbody)GetComponent(typeof(Rigidbody)); }
		}

		public Component AddComponent(Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component[] GetComponents(Type type) {
			return components.FindAll(type.IsInstanceOfType).ToArray();
		}

		public Component GetComponent(Type type) {
			foreach (Component component in components)
				if (type.IsInstanceOfType(component)) return component;
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component component in components)
				if (component.GetType().Name == type) return component;
			return null;
		}

		public static GameObject Find(string name) {
			foreach (GameObject gameObject in scene)
				if (gameObject.name == name) return gameObject;
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			foreach (GameObject gameObject in scene)
				if (gameObject.tag == tag) return gameObject;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody {
			get { return gameObject.rigidbody; }
		}

		public Camera camera {
			get { return (Camera)GetComponent(typeof(Camera)); }
		}

		public AudioSource audio {
			get { return (AudioSource)GetComponent(typeof(AudioSource)); }
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component {
	}

	/// <summary>
	/// There are no parents, so the local values are the world ones.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition {
			get { return position; }
			set { position = value; }
		}

		public Vector3 localEulerAngles {
			set { rotation = Quaternion.Euler(value); }
		}
	}

	/// <summary>
	/// Holds a velocity and nothing more: there is no motion, gravity or contact.
	/// </summary>
	public class Rigidbody : Component {
		public bool useGravity = true;
		public Vector3 velocity;

		public Vector3 position {
			get { return transform.position; }
		}

		/// <summary>
		/// One physics step of 0.02 s on a mass of 1.
		/// </summary>
		public void AddForce(float x, float y, float z) {
			velocity = velocity + new Vector3(x, y, z) * 0.02f;
		}

		public void MoveRotation(Quaternion rot) {
			transform.rotation = rot;
		}
	}

	/// <summary>
	/// A box centred on its transform, as large as the transform's localScale.
	/// </summary>
	public class Collider : Component {
	}

	public class Collision {
		public Collider collider;
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying = true;

		public void Stop() {
			isPlaying = false;
		}
	}

	/// <summary>
	/// Orthographic, one world unit a pixel, centred on the screen.
	/// </summary>
	public class Camera : Component {
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 onPlane = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray(transform.position + transform.rotation * onPlane, transform.rotation * new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// The nearest live collider whose box the ray meets within maxDistance. A box of zero width
		/// or height is never hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject gameObject in GameObject.scene) {
				Collider collider = (Collider)gameObject.GetComponent(typeof(Collider));
				Transform box = gameObject.transform;
				if (collider == null || box.localScale.x == 0 || box.localScale.y == 0) continue;
				float distance = Distance(ray, box.position, box.localScale);
				if (distance <= nearest) {
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// How far along the ray it enters the box, or infinity when it misses.
		/// </summary>
		static float Distance(Ray ray, Vector3 centre, Vector3 size) {
			float[] origin = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] half = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
			float enter = 0, leave = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++) {
				if (direction[axis] == 0) {
					if (Math.Abs(origin[axis]) > half[axis]) return float.PositiveInfinity;
					continue;
				}
				float a = (-half[axis] - origin[axis]) / direction[axis];
				float b = (half[axis] - origin[axis]) / direction[axis];
				enter = Math.Max(enter, Math.Min(a, b));
				leave = Math.Min(leave, Math.Max(a, b));
			}
			return enter <= leave ? enter : float.PositiveInfinity;
		}
	}
}
