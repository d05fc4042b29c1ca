// Stand-in for Unity (UnityEngine), not Unity itself: objects, game objects, components and the
// transform hierarchy, with only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool dead { get { return destroyed; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.dead;
			bool bNull = (object)b == null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal Object shallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Host.clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.clone(original, position, rotation); }
		public static void Destroy(Object obj) { Host.destroyed.Add(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.root().keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;		// DontDestroyOnLoad
		internal bool inScene;	// a root of the scene; a prefab's root is not
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool addToScene) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (addToScene) Host.addRoot(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !dead && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy); } }
		internal GameObject root() { return transform.parent == null ? this : transform.parent.gameObject.root(); }
		internal override bool dead { get { return destroyed || (transform.parent != null && transform.parent.gameObject.dead); } }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && !Host.building) Host.awake(this);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component {
			if (!activeInHierarchy) return null;
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform.children) {
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return null;
		}

		public void SetActive(bool value) {
			active = value;
			if (value && activeInHierarchy && !Host.building) Host.awake(this);
		}

		public static GameObject Find(string name) {
			foreach (GameObject g in Host.scene()) if (g.name == name) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// Any tag not found gives null in this stub, where Unity throws for a tag that is not
			// defined in its tag list.
			foreach (GameObject g in Host.scene()) if (g.tag == tag) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.scene().FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		internal override bool dead { get { return destroyed || gameObject.dead; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	// Position is kept relative to the parent; rotation and scale do not carry to children.
	public sealed class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				else Host.removeRoot(gameObject);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else Host.addRoot(gameObject);
				position = world;
			}
		}

		internal float lossyScale { get { return localScale.x * (parentTransform == null ? 1f : parentTransform.lossyScale); } }

		/// <summary>
		/// Adds the offset to localPosition as given, where Unity's Translate by default moves
		/// along the object's own rotated axes.
		/// </summary>
		public void Translate(float x, float y, float z) {
			localPosition = localPosition + new Vector3(x, y, z);
		}

		/// <summary>
		/// Matches only a direct child's exact name, where Unity's Transform.Find also accepts a
		/// slash-separated path down the hierarchy.
		/// </summary>
		public Transform Find(string childName) {
			return children.Find(c => c.gameObject.name == childName);
		}
	}
}
