/*
 * Lets the player pick one salesperson at a time. A tap or click counts only while the playPause
 * TimerScript's getPauseState returns true. It deselects every object tagged select and then
 * highlights this one by enabling its sprite. MoveTouchScript reads getSelected to send swipes to
 * the chosen salesperson.
 */
using UnityEngine;

public class MoveSelectScript : MonoBehaviour {

	private TimerScript playPause;
	private bool selected;
	private SpriteRenderer sr;
	public int id;

	// Use this for initialization
	void Start () {

		playPause = GameObject.Find ("playPause").GetComponent<TimerScript>();
		selected = false;

		// The object with id 0 starts selected, and any other id starts deselected. A negative id
		// has no sprite renderer, so it can clear the others but never becomes selected itself.
		if (id >= 0) {
			sr = GetComponent<SpriteRenderer> ();
		}
		if (id != 0) {
			deselect();
		} else {
			selected = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (playPause.getPauseState ()) {
			
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					
					Vector3 touchPos = new Vector3 (touch.position.x, touch.position.y, 0.0f);
					Ray ray = Camera.main.ScreenPointToRay (touchPos);
					RaycastHit hit;

					if (Physics.Raycast (ray, out hit) && hit.transform == transform) {
						select ();
					}
				}
			}
		}
	}
	
	void OnMouseDown() {
		if (playPause.getPauseState ()) {
			select ();
		}
	}

	private void select() {
		if (!selected) {
			GameObject[] all = GameObject.FindGameObjectsWithTag ("select");
			foreach (GameObject salesPerson in all) {
				salesPerson.GetComponent<MoveSelectScript> ().deselect ();
			}
			if (id >= 0) {
				selected = true;
				sr.enabled = true;
			}
		}
	}

	private void deselect() {
		if (id >= 0) {
			sr.enabled = false;
			selected = false;
		}
	}
	public bool getSelected() {
		return selected;
	}
}
