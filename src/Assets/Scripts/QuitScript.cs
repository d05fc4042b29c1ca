/*
 * Saves persistent progress and then exits the application when this object is tapped or clicked;
 * the persistentScript comes from the object tagged playManager, which must exist when Start runs.
 */
using UnityEngine;

public class QuitScript : MonoBehaviour {
	persistentScript ps;

	// Use this for initialization
	void Start () {
		ps = GameObject.FindGameObjectWithTag ("playManager").GetComponent<persistentScript>();
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began) {
				Vector3 touchPosition = new Vector3(touch.position.x, touch.position.y, 0);
				Ray ray = Camera.main.ScreenPointToRay(touchPosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
					quit();
				}
			}
		}
	}

	void OnMouseDown() {
		quit ();
	}

	void quit() {
		ps.save();
		Application.Quit();
	}
}
