/*
 * Steps the research screen back one field when this object is tapped or clicked, by forwarding to
 * the ResearchScript on the object named nextButton, which holds the selected field and redraws
 * it.
 */
using UnityEngine;

public class PreviousResearchScript : MonoBehaviour {
	private ResearchScript rs;

	// Use this for initialization
	void Start () {
		rs = GameObject.Find ("nextButton").GetComponent<ResearchScript>();
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began) {
				Vector3 touchPosition = new Vector3(touch.position.x, touch.position.y, 0);
				Ray ray = Camera.main.ScreenPointToRay(touchPosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
					previous ();
				}
			}
		}
	}

	void OnMouseDown() {
		previous ();
	}

	void previous() {
		rs.previous();
	}
}
