using UnityEngine;

public class backToMenuScript : MonoBehaviour {
	public string level;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // this block of code is a wrapped touch detector. From this page -> http://forum.unity3d.com/threads/175049-Mobile-Touch-Detection
        // The logic is simple, if we touch the screen, detect if the raycast (basically an invisible straight line coming from the camera which registers when it makes contact with an object)
        // has made contact with this itemsprite, if it has trigger the select
        foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
					Vector3 wp = new Vector3(touch.position.x, touch.position.y, 0.0f);
					Ray ray = Camera.main.ScreenPointToRay(wp);
					RaycastHit hit;
					
					// Uses the 3D raycast, so taps need a 3D collider on this object. Mouse clicks
					// go through OnMouseDown instead.
					if (Physics.Raycast(ray,out hit) && hit.transform == transform) {
						load();
					}
			}
		}
	}
	
	void OnMouseDown() {
		load();
	}
	
	void load() {
		// level is a scene name and must be in the build settings for LoadLevel to find it.
		Application.LoadLevel(level);
	}
}
