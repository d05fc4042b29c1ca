using UnityEngine;

public class WebpageButton : MonoBehaviour {
	public 	string	URL;	// URL to load on press

	void Update () {
		// Mobile touch detection from http://forum.unity3d.com/threads/175049-Mobile-Touch-Detection
		// Load if touched
		foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
						Vector3 wp = new Vector3(touch.position.x, touch.position.y, 0.0f);
						Ray ray = Camera.main.ScreenPointToRay(wp);
						RaycastHit hit;
						
						// Uses the 3D raycast, so touch needs a 3D collider; mouse clicks also
						// work through OnMouseDown.
						if (Physics.Raycast(ray,out hit) && hit.transform == transform) {
							load();
						}
				}
		}
	}
	
	// Desktop mouse click detector
	void OnMouseDown() {
		load();
	}
	
	// Load the URL
	void load() {
		// Opens URL exactly as set in the inspector.
		Application.OpenURL(URL);
	}
}
