/*
 * Steps the level browser back one entry, wrapping from the first to the last, when this object is
 * tapped or clicked. The browser is found at start on the object named nextButton.
 */
using UnityEngine;

public class PreviousButtonScript : MonoBehaviour {
	public string level;
	public LevelBrowseScript lbs;
	// Use this for initialization
	void Start () {
		lbs = GameObject.Find ("nextButton").GetComponent<LevelBrowseScript> ();
	}

	// Update is called once per frame
	void Update () {
		
		foreach( Touch touch in Input.touches ) {
			if( touch.phase == TouchPhase.Began ) {
				Vector3 touchPos = new Vector3(touch.position.x, touch.position.y, 0.0f);
				Ray ray = Camera.main.ScreenPointToRay(touchPos);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
					previous();
				}
			}
		}
	}
	
	void OnMouseDown() {
		previous();
	}
	
	void previous() {
		lbs.previous ();
	}

}
