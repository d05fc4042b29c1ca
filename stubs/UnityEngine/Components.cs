// Stand-in for Unity (UnityEngine), not Unity itself: the built-in components that the scripts use.
// Nothing is drawn and nothing sounds: each keeps only the values that the scripts set and read.

namespace UnityEngine {
	public class Sprite : Object { }

	public class TextMesh : Component {
		public string text = "";
		public Color32 color = new Color32(255, 255, 255, 255);
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color32 color = new Color32(255, 255, 255, 255);
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public bool playOnAwake = true;	// set in the inspector; Unity's default
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		void Awake() { if (playOnAwake) Play(); }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		internal virtual float worldRadius { get { return 0f; } }
		public Bounds bounds { get { return new Bounds(new Vector3(2 * worldRadius, 2 * worldRadius, 0)); } }
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override float worldRadius { get { return radius * System.Math.Abs(transform.lossyScale); } }
	}

	public class Rigidbody2D : Component {
		public float mass = 1f;
	}

	public class Collision2D {
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		internal Collision2D(GameObject other) { gameObject = other; }
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}
}
