/*
 * Reloads a scene when this object is tapped or clicked. The scene name comes from the level field
 * or, when that is empty, from the persistentScript on the object tagged playManager.
 */
using UnityEngine;

public class resetScript : MonoBehaviour {

	public string level;

	public GameObject playManager;

	// Use this for initialization
	void Start () {
		if (level == string.Empty) {
			GameObject pm = GameObject.FindGameObjectWithTag("playManager");
			persistentScript p = pm.GetComponent<persistentScript>();
			level = p.currentLevel;
		}
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began) {
							Vector3 pos = new Vector3(touch.position.x, touch.position.y, 0f);
							Ray ray = Camera.main.ScreenPointToRay (pos);
							RaycastHit hit;
							// Only a touch whose ray hits this object's own transform counts.
							if (Physics.Raycast (ray, out hit) && hit.transform == transform) {
									load();
							}
						}
		}
	}

	void OnMouseDown () {
		load ();
	}

	void load(){
		Application.LoadLevel(level);
	}
}
