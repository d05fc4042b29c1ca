/*
 * Moves a tax collector down the screen while the game runs, and respawns it above the top at a
 * random height and x offset once it passes y = -5.1. It steers sideways away from the nearest
 * salesperson below it. Touching a salesperson with id 0 to 3 passes the persistent tax rate and
 * that id to MoneyHandler.applyTaxes.
 */
using UnityEngine;

public class TaxmanScript : MonoBehaviour {
	public float speed;
	public float delayFactor;
	public float taxRate;
	public float degreeOfAvoidance;

	// Use this for initialization
	void Start () {
		speed = 300.0f;
		delayFactor = 0f;
		// Stored as a fraction, so a persistent rate of 20 becomes 0.2.
		taxRate = GameObject.FindGameObjectWithTag ("playManager").GetComponent<persistentScript>().taxRate / 100f;
		degreeOfAvoidance = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		TimerScript playPause = GameObject.Find ("playPause").GetComponent<TimerScript> ();
		if (playPause.getPauseState()) {
			transform.Translate (0, -speed / 100 * Time.deltaTime, 0);
			
			if (transform.position.y < -5.1f) {
				delayFactor = Random.value * 9f;
				// Restarts between y 6.8 and 15.8 and between x -1.7 and 1.0, so the pause before
				// it reappears varies.
				transform.position = new Vector3 (0, 6.8f + delayFactor, 0);
				float xOff = Random.value * 2.7f - 1.7f;
				transform.Translate(xOff, 0, 0);
			}

			GameObject[] objectSales = GameObject.FindGameObjectsWithTag("sales");
			// A y of 100 is always above the taxman, so when no salesperson is below it, the else
			// branch runs.
			Vector3 closestSales = new Vector3(0,100,0);
			float closestDistance = 100f;
			foreach(var instance in objectSales) {
				Vector3 iPosition = instance.transform.position;
				float iDistance = Vector3.Distance(transform.position, iPosition);
				if(iDistance < closestDistance && iPosition.y < transform.position.y) {
					closestDistance = iDistance;
					closestSales = iPosition;
				}
			}

			if (closestSales.y < transform.position.y) {
				if(closestSales.x > transform.position.x && Random.value < 0.7f) {
					transform.Translate(-0.0003f * degreeOfAvoidance, 0, 0);
				} else if(Random.value < 0.7f) {
					transform.Translate(0.0003f * degreeOfAvoidance, 0, 0);
				}
			} else {
				if(transform.position.x > 0f) {
					transform.Translate(-0.0005f, 0, 0);
				} else if(transform.position.x > 1f) {
					transform.Translate(0.0005f, 0, 0);
				}
			}
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, -3.3f, 1f), transform.position.y, 0);
		}
	}
	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "sales") {
			int id = other.gameObject.GetComponent<SalesBehaviour>().id;
			// Ids outside 0 to 3 are ignored.
			if (id < 4 && id >= 0) {
				GameObject.Find("fundsArea").GetComponent<MoneyHandler>().applyTaxes(taxRate, id);
			}
		}
	}
}
