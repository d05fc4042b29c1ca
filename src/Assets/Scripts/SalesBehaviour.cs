/*
 * Controls one salesperson. While the game runs, it glides in the direction of the last swipe at a
 * decaying speed and is clamped inside the play area. Bumping a customer may take part of that
 * customer's wealth as a dollar spawned through MoneyHandler and makes the salesperson grow;
 * bumping another salesperson nudges its stored target point away. Its id comes from how many
 * sales objects exist at Start, and TaxmanScript uses it as an index.
 */
using UnityEngine;

public class SalesBehaviour : MonoBehaviour {
	public Vector3 target;
	public int experienceRate;
	public Transform Dollar;
	public Transform DoubleDollar;
	public Transform MultiDollar;
	public float spawnTime;
	public float stepTime;
	TimerScript playPause;
	public float saleProportion;
	public float chanceOfSuccess;
	public int id;
	int count;
	public float speed;
	Vector3 moveVector;
	public float swipeSpeed;
	float thisSpeed;
	float mag;

	MoneyHandler mh;

	// Use this for initialization
	void Start () {
		target = setTarget ();
		experienceRate = 1;	
		spawnTime = Time.timeSinceLevelLoad;
		stepTime = 3.0f;
		playPause = GameObject.Find ("playPause").GetComponent<TimerScript> ();
		saleProportion = 0.7f;
		chanceOfSuccess = 0.85f;
		speed = 2.0f;

		mh = GameObject.Find("fundsArea").GetComponent<MoneyHandler>();
		moveVector = new Vector3(0, 0, 0);
		swipeSpeed = 2.5f;
		mag = 0f;
		thisSpeed = swipeSpeed;

		GameObject[] allSales = GameObject.FindGameObjectsWithTag ("sales");
		id = -1;
		// The count includes this object, so the first salesperson gets id 0, the second gets id
		// 1, and so on.
		id += allSales.Length;
	}
	
	// Update is called once per frame
	void Update () {
		if (playPause.getPauseState()) {
			// Skipped until setTarget supplies a non-zero swipe. Each step moves along the unit
			// direction at swipeSpeed, while thisSpeed only decides how long the glide lasts.
			if(mag > 0 && thisSpeed >= 1) {
				transform.position = new Vector3(transform.position.x + (moveVector.x / mag) * swipeSpeed * Time.deltaTime,
				                                 transform.position.y + (moveVector.y / mag) * swipeSpeed * Time.deltaTime,
				                                 transform.position.z);

				// Multiplying by 1 - deltaTime each frame loses about 1.7% per frame at 60 fps, so
				// starting from 5 it takes roughly 96 frames to fall below 1.
				thisSpeed *= (1 - Time.deltaTime);
			}

			// Shrinks the allowed area by half the collider width, so a grown salesperson stays
			// fully inside x -3.6 to 1.3 and y -5.3 to 6.3.
			float boundarySize = GetComponent<Collider2D>().bounds.size.x / 2f;
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -3.6f + boundarySize, 1.3f - boundarySize),
			                                 Mathf.Clamp (transform.position.y, -5.3f + boundarySize, 6.3f - boundarySize),
			                                 0);
		}
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "customer") {
			if(chanceOfSaleSuccess()) {
				Vector3 customerPosition = other.transform.position;
				// Takes saleProportion of the customer's wealth and rounds it; 0.7 of 40 gives 28.
				int collectedWealth = Mathf.RoundToInt(saleProportion * other.gameObject.GetComponent<CustomerBehaviour>().wealth);
				transform.Translate((Random.value * 0.4f) - 0.2f, 0, 0);
				mh.instantiateDollar(new Vector3(customerPosition.x, customerPosition.y, -2f), collectedWealth, id);
				CustomerBehaviour aCustomer = other.gameObject.GetComponent<CustomerBehaviour>();
				aCustomer.wealth -= collectedWealth;
				aCustomer.updateColour();

				addSalesExperience();
			}
		} else if(other.gameObject.tag == "sales") {
			float randNum = Random.value;
			// Moves the target a random 0 to 1 units on each axis, away from the quadrant where
			// the other salesperson sits.
			if(other.transform.position.y >= gameObject.transform.position.y && other.transform.position.x >= gameObject.transform.position.x) {
				target.x -= randNum;
				target.y -= randNum;
			} else if(other.transform.position.y < gameObject.transform.position.y && other.transform.position.x >= gameObject.transform.position.x) {
				target.x -= randNum;
				target.y += randNum;
			} else if(other.transform.position.y >= gameObject.transform.position.y && other.transform.position.x < gameObject.transform.position.x) {
				target.x += randNum;
				target.y -= randNum;
			} else if(other.transform.position.y < gameObject.transform.position.y && other.transform.position.x < gameObject.transform.position.x) {
				target.x += randNum;
				target.y += randNum;
			}
		}
	}

	void addSalesExperience() {
		// The visible scale stops growing at 0.15, but the collider radius and mass keep
		// increasing with every sale.
		if (transform.localScale.x <= 0.15f && transform.localScale.y <= 0.15f) {
			transform.localScale = new Vector3 (transform.localScale.x + 0.0005f * experienceRate, transform.localScale.y + 0.0005f * experienceRate, 1f);
		}
		
		GetComponent<CircleCollider2D> ().radius += 0.0005f * experienceRate;
		GetComponent<Rigidbody2D> ().mass += 0.01f;
	}

	Vector3 setTarget() {
		return new Vector3(Mathf.Clamp (((Random.value * 4.3f) - 3.3f) / 3f, -3.3f, 1f), 
		                   Mathf.Clamp (((Random.value * 11.9f) - 5.1f) / 3f, -5.1f, 6f), 0);
	}

	public void setTarget(Vector3 sP, Vector3 mV) {
		moveVector = mV;
		mag = moveVector.magnitude;

		Debug.Log ("Mag:" + mag);

		// A 200-unit swipe gives thisSpeed 2.5 * 2 = 5; swipes shorter than 40 units give less
		// than 1 and produce no movement.
		thisSpeed = swipeSpeed * (mag / 100);
	}

	bool chanceOfSaleSuccess () {
		return (Random.value < chanceOfSuccess);
	}
}
