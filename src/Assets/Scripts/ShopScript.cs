/*
 * Lets a stationary shop sell to customers entering its trigger. With probability 0.95 it spawns a
 * dollar worth 0.7 of the customer's wealth through MoneyHandler, placed just left of the shop at
 * the customer's height.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour {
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
	MoneyHandler mh;

	// Use this for initialization
	void Start () {
		experienceRate = 1;	
		spawnTime = Time.timeSinceLevelLoad;
		stepTime = 3.0f;
		playPause = GameObject.Find ("playPause").GetComponent<TimerScript> ();
		saleProportion = 0.7f;
		chanceOfSuccess = 0.95f;
		speed = 2.0f;

		mh = GameObject.Find("fundsArea").GetComponent<MoneyHandler>();
	}

	void Update() {
		if (playPause.getPauseState()) {
  		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "customer") {

			if(chanceOfSaleSuccess()) {
				Vector3 customerPosition = other.transform.position;
				int collectedWealth = Mathf.RoundToInt(saleProportion * other.gameObject.GetComponent<CustomerBehaviour>().wealth);
				// id comes from the Inspector, because Start does not assign it.
				mh.instantiateDollar(new Vector3(transform.position.x - 0.5f, customerPosition.y, -2f), collectedWealth, id);
				CustomerBehaviour aCustomer = other.gameObject.GetComponent<CustomerBehaviour>();
				// Multiplying by zero leaves the customer's wealth unchanged, so the same customer
				// can pay again on a later entry.
				aCustomer.wealth -= (0 * collectedWealth);
				aCustomer.updateColour();
			}
		}
	}

	bool chanceOfSaleSuccess () {
		return (Random.value < chanceOfSuccess);
	}
}
