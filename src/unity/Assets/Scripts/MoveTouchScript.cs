/*
 * Turns a quick swipe of the first touch into a move order. While getPauseState returns true, it
 * records where and when the touch began, and when the touch ends it checks distance and time. A
 * swipe that passes is sent to the SalesBehaviour whose id matches the selected MoveSelectScript.
 */
using UnityEngine;

public class MoveTouchScript : MonoBehaviour {

	public float minSwipeDist = 20.0f;
	public float maxSwipeTime = 0.5f;
	private float startTime;
	private Vector2 startPos;
	public Vector2 swipeValue = new Vector2(0.0f, 0.0f);
	public float lastSwipeTime;
	
	private TimerScript playPause;

	// Use this for initialization
	void Start () {
		playPause = GameObject.Find ("playPause").GetComponent<TimerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if (playPause.getPauseState () && Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			switch (touch.phase) {
			case TouchPhase.Began:
				lastSwipeTime = 0.0f;
				startPos = touch.position;
				startTime = Time.time;
				break;
			case TouchPhase.Ended:
				float swipeTime = Time.time - startTime;
				// Equals the straight-line distance in pixels between start and end. For example,
				// start (100,100) and end (130,140) give 50, which passes the 20-pixel minimum if
				// the swipe took under 0.5 s.
				float swipeDist = Mathf.Sqrt( Mathf.Pow((new Vector3(0.0f, touch.position.y)-new Vector3(0.0f, startPos.y)).magnitude, 2)+ Mathf.Pow((new Vector3(0.0f, touch.position.x)-new Vector3(0.0f, startPos.x)).magnitude, 2));
				if(swipeTime < maxSwipeTime && swipeDist > minSwipeDist) {
					swipeValue = new Vector2(touch.position.x - startPos.x, touch.position.y - startPos.y);
					lastSwipeTime = Time.time;
					handleTouch(startPos, swipeValue);
				}
				break;
			}
		}
	}

	private void handleTouch(Vector3 startPos, Vector3 moveVector) {
		GameObject[] all = GameObject.FindGameObjectsWithTag ("select");
		// Stays -1 when nothing is selected; if several are selected, the last one found wins.
		int selectedID = -1;
		foreach (GameObject salesPerson in all) {
			MoveSelectScript msc = salesPerson.GetComponent<MoveSelectScript> ();
			if(msc.getSelected()){
				selectedID = msc.id;
			}
		}
		GameObject[] allSales = GameObject.FindGameObjectsWithTag ("sales");
		foreach (GameObject salesPerson in allSales) {
			SalesBehaviour sb = salesPerson.GetComponent<SalesBehaviour>();
			if(sb != null && sb.id == selectedID) {
				sb.setTarget(startPos, moveVector);
			}
		}
	}
}
