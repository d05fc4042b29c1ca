using UnityEngine;

public class DollarScript : MonoBehaviour {
	public int amount;
	public int salesid;
	public bool autocollect;
	public bool collected;
	public float spawnTime;
	public float lifespan;
	public float speed;
	private TimerScript playPause;
	private Transform fundsArea;

	// Use this for initialization
	void Start () {
		speed = 8.0f;
		playPause = GameObject.Find ("playPause").GetComponent<TimerScript> ();
		fundsArea = GameObject.Find ("fundsArea").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (playPause.getPauseState ()) {
			if (collected || autocollect) {
				// head for the funds area, whose trigger banks the dollar
				transform.position = Vector3.MoveTowards (transform.position, fundsArea.position, speed * Time.deltaTime);
			} else if (Time.timeSinceLevelLoad - spawnTime > lifespan) {
				// not collected in time: the dollar is lost, and the pool can use it again
				gameObject.SetActive (false);
			}
		}
	}

	void OnMouseDown () {
		collected = true;
	}

	public bool getCollected () {
		return collected;
	}
}
