/*
 * Keeps the level's money on a TextMesh: funds, per-salesperson sale counts with gross and net
 * income, plus tax, compensation, wages and hire spending. Start reads settings from the shared
 * persistentScript, resets the counters and builds pools of 15 inactive coins per kind. It then
 * charges wages and spawns extra customers and shops. Other scripts call instantiateDollar to drop
 * a pooled coin, and OnTriggerEnter2D credits a coin that reaches this object and returns it to
 * its pool by deactivating it. applyTaxes, payForHire and addWages take money out, and each change
 * to funds calls updateText.
 */
using UnityEngine;

public class MoneyHandler : MonoBehaviour {
	
	public int funds;
	public TextMesh countText;
	public int hireCost;
	public int baseWealth;
	public int hireSpending;

	/// <summary>
	/// Indexed by salesperson id, 0 to 3; Start sizes each array to 4.
	/// </summary>
	public int[] numberOfSales;
	public int[] grossIncome;
	public int[] netIncome;

	public int taxAmount;
	public int compensation;

	public int levelid;

	public Transform dollar; // the prefab that gets spawned
	public Transform doubleDollar; // the prefab that gets spawned
	public Transform multiDollar; // the prefab that gets spawned
	public Transform compensationDollar; // the prefab that gets spawned
	public Transform[] dollars; // all the dollars
	public Transform[] doubleDollars; // all the dollars
	public Transform[] multiDollars; // all the dollars
	public Transform[] compensationDollars; // all the dollars

	public Transform customer;
	public Transform shop;

	public Transform pm;
	private persistentScript ps;

	public int baseWage;
	public int wages;

	/// <summary>
	/// Awake runs before any Start, so these settings are in place before the level begins.
	/// </summary>
	void Awake() {
		// Cap the frame rate
		Application.targetFrameRate = 30;

		// allow game to run when not focused - makes debugging easier
		bg ();
	}


	// Use this for initialization
	void Start () {

		// get/create the persistent play manager
		GameObject playManager = GameObject.FindGameObjectWithTag ("playManager");
		// A play manager created here has currentLevel set to the open scene, because no menu has
		// set it.
		if (playManager == null) {
			playManager = ((Transform)Instantiate (pm, new Vector3 (0.0f, 0.0f, 0f), Quaternion.identity)).gameObject;
			playManager.GetComponent<persistentScript>().currentLevel = Application.loadedLevelName;
			DontDestroyOnLoad (playManager);
		}
		ps = playManager.GetComponent<persistentScript>();

		// Clears the first four entries of the shared sales array at every level start.
		for (int i = 0; i < 4; i++) {
			ps.sales [i] = 0;
		}
		
		baseWealth = ps.baseWealth;

		baseWage = ps.baseWage;

		funds = 0;
		updateText();


		hireCost = 500;
		hireSpending = 0;

		wages = 0;

		hireCostTextScript hireCostTextScript = GameObject.FindGameObjectWithTag("hireCostText").GetComponent<hireCostTextScript>();
		hireCostTextScript.updateHireCostText();



		numberOfSales = new int[4];
		netIncome = new int[4];
		grossIncome = new int[4];
		for (int i = 0; i < 4; i++) {
		    numberOfSales[i] = 0;
			grossIncome[i] = 0;
			netIncome[i] = 0;
			updateSalesDataText(i);
		}

		taxAmount = 0;

		// Each pool has 15 slots; when every slot of one kind is active, instantiateDollar drops
		// the new coin of that kind.
		dollars = new Transform[15];

		doubleDollars = new Transform[15];

		multiDollars = new Transform[15];

		compensationDollars = new Transform[15];
		
		for (int i=0; i<dollars.Length; i++){
			// Pool coins are parked at x = -10 and disabled. Their lifespan is dollarLifespan
			// divided by 10, so 25 gives 2.5.
			dollars[i] = (Instantiate(dollar, new Vector3(-10.0f, 0.0f, 0f), Quaternion.identity) as Transform);
			dollars[i].gameObject.SetActive(false);
			dollars[i].gameObject.GetComponent<DollarScript>().lifespan = ps.dollarLifespan/10.0f;
		}
		for (int i=0; i<doubleDollars.Length; i++){
			doubleDollars[i] = (Instantiate(doubleDollar, new Vector3(-10.0f, 0.0f, 0f), Quaternion.identity) as Transform);
			doubleDollars[i].gameObject.SetActive(false);
			doubleDollars[i].gameObject.GetComponent<DollarScript>().lifespan = ps.dollarLifespan/10.0f;
		}
		for (int i=0; i<multiDollars.Length; i++){
			multiDollars[i] = (Instantiate(multiDollar, new Vector3(-10.0f, 0.0f, 0f), Quaternion.identity) as Transform);
			multiDollars[i].gameObject.SetActive(false);
			multiDollars[i].gameObject.GetComponent<DollarScript>().lifespan = ps.dollarLifespan/10.0f;
		}
		for (int i=0; i<compensationDollars.Length; i++){
			compensationDollars[i] = (Instantiate(compensationDollar, new Vector3(-10.0f, 0.0f, 0f), Quaternion.identity) as Transform);
			compensationDollars[i].gameObject.SetActive(false);
			compensationDollars[i].gameObject.GetComponent<CompensationDollarScript>().lifespan = ps.dollarLifespan/10.0f;
		}


		levelid = ps.levelLoadID;

		// levelid is the 0-based browser index, so wages start at the fourth entry (Level 4). One
		// baseWage is charged for each object tagged sales that exists at start.
		if (levelid >= 3) {
			Debug.Log ("Inside addWages");
			int n = GameObject.FindGameObjectsWithTag ("sales").Length;
			for(int i = 0; i < n; i++){
				Debug.Log("Adding wage: " + i);
				addWages();
			}
		}

		// Spawns extraCustomers customers, taken from the persistent state, at y = -10.
		for (int i = 0; i < ps.extraCustomers; i++) {
			Instantiate (customer, new Vector3 (0.0f, -10.0f, 0.0f), Quaternion.identity);
		}

		// From index 8 (Level 9) on, numberOfShops copies of the shop prefab are stacked downward
		// from its position, 2.823197 units apart. The first four get distinct tints; any further
		// ones keep the prefab colour.
		if (ps.levelLoadID >= 8) {
			float yMove= 2.823197F;
			for(int i = 0; i < ps.numberOfShops; i++){
				GameObject shopClone = ((Transform)Instantiate(shop, new Vector3(shop.gameObject.transform.position.x, shop.gameObject.transform.position.y-yMove*i, shop.gameObject.transform.position.z),Quaternion.identity)).gameObject;
				if( i == 0 ) {
					shopClone.gameObject.GetComponent<SpriteRenderer>().color = new Color32(125, 255, 0, 255); // green
				} else if( i == 1) {
					shopClone.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 125, 255); // pink
				} else if( i == 2) {
					shopClone.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 125, 0, 255); // orange
				} else if( i == 3) {
					shopClone.gameObject.GetComponent<SpriteRenderer>().color = new Color32(0, 125, 255, 255); // blue
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Dollar") {
			
			audio.Play ();

			DollarScript ds = other.gameObject.GetComponent<DollarScript>();
			funds += ds.amount;
			int sid = ds.salesid;
			// salesid indexes the 4-element arrays. Gross and net both rise by the coin amount,
			// and net later falls only through applyTaxes.
			numberOfSales[sid]++;
			grossIncome[sid] += ds.amount;
			netIncome[sid] += ds.amount;
			updateSalesDataText(sid);

			updateText ();

			other.gameObject.SetActive (false);
		} else if (other.gameObject.tag == "cDollar") {
			Debug.Log(other.gameObject + " " +  other.gameObject.tag);
			audio.Play();
			CompensationDollarScript ds = other.gameObject.GetComponent<CompensationDollarScript>();
			funds += ds.amount;
			compensation += ds.amount;
			updateText();
			other.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows the absolute value, shortened by integer division, then adds a minus sign and red
	/// colour when funds are negative, and green otherwise. For example, 12345 shows 12K and
	/// -2500000 shows -2M in red.
	/// </summary>
	public void updateText() {
			int fnds = funds;
			bool isNeg = fnds < 0;
			fnds = Mathf.Abs(fnds);
			if(fnds < 10000) {
				countText.text = fnds.ToString();
			} else if(fnds < 1000000) {
				countText.text = ((fnds/1000).ToString() + "K");
			} else if(fnds < 1000000000) {
				countText.text = ((fnds/1000000).ToString() + "M");
			} else {
				countText.text = ((fnds/1000000000).ToString() + "B");
			}

			if (isNeg) {
				countText.text = "-" + countText.text;
				countText.color = new Color32(255, 0, 0, 255);
			} else {
				countText.color = new Color32(4, 123, 4, 255);
			}
	}

	public int getHireCost() {
		return hireCost;
	}
	/// <summary>
	/// Each hire quadruples the next cost (500, then 2000, then 8000); hireSpending keeps the total
	/// paid, which checkWin adds to the income target.
	/// </summary>
	public void payForHire() {
		funds -= hireCost;
		hireSpending += hireCost;
		hireCost *= 4;
	}

	public int getBaseWealth() {
		return baseWealth;
	}

	/// <summary>
	/// Refreshes only the salesData-tagged objects whose parent MoveSelectScript id equals id,
	/// passing that salesperson's net income and sale count.
	/// </summary>
	public void updateSalesDataText(int id) {
		GameObject[] all = GameObject.FindGameObjectsWithTag ("salesData");
		foreach (GameObject salesDataTextGameObject in all) {
			salesDataScript sds = salesDataTextGameObject.GetComponent<salesDataScript>();
			int salesid = salesDataTextGameObject.transform.parent.GetComponent<MoveSelectScript>().id;
			if(id == (salesid)) {
				sds.updateSalesData(netIncome[id], numberOfSales[id]);
			}
		}
	}

	/// <summary>
	/// Taxes only positive net income, rounded. For example, rate 0.2 on 333 gives 66.6, which
	/// rounds to 67; that is taken from funds and net income and added to taxAmount.
	/// </summary>
	public void applyTaxes(float taxRate, int id) {

		if (netIncome[id] > 0) {
			int tax = Mathf.RoundToInt(taxRate * netIncome[id]);
			funds -= tax;
			netIncome[id] -= tax;
			taxAmount += tax;
			updateText();
			updateSalesDataText (id);
		}
	}

	/// <summary>
	/// Picks the pool by amount: 128 or more uses multiDollars, 65 to 127 doubleDollars, 1 to 64
	/// dollars, and negative amounts compensationDollars. An amount of 0 spawns nothing. Within a
	/// pool, the first inactive slot is used.
	/// </summary>
	public void instantiateDollar(Vector3 pos, int amount, int salesid) {
		
		if (amount >= 128) {
			// Slot 0 is only a starting value; the coin is used only when the scan finds a free
			// slot and sets guyIndex.
			DollarScript newGuy = multiDollars[0].GetComponent <DollarScript>();
			int guyIndex = -1;
			for(int i = 0; i < multiDollars.Length; i++) {
				DollarScript ds = multiDollars[i].GetComponent<DollarScript>();
				if(!multiDollars[i].gameObject.activeSelf){
					newGuy = ds;
					guyIndex = i;
					break;
				}
			}
			if (guyIndex >= 0) {
				multiDollars[guyIndex].gameObject.SetActive(true);
				newGuy.amount = amount;
				newGuy.salesid = salesid;
				// A value of 1 in ps.autocollect turns on automatic collection for this coin;
				// otherwise the coin's collected flag is cleared.
				if( ps.autocollect == 1) {
					newGuy.autocollect = true;
				} else {
					newGuy.autocollect = false;
					newGuy.collected = false;	
				}
				// Records when the coin was placed, in seconds since the level loaded.
				newGuy.spawnTime = Time.timeSinceLevelLoad;
				multiDollars[guyIndex].position = pos;
				multiDollars[guyIndex].rotation = Quaternion.identity;
			}
		} else if (amount > 64) {
			DollarScript newGuy = doubleDollars[0].GetComponent <DollarScript>();
			int guyIndex = -1;
			for(int i = 0; i < doubleDollars.Length; i++) {
				DollarScript ds = doubleDollars[i].GetComponent<DollarScript>();
				if(!doubleDollars[i].gameObject.activeSelf){
					newGuy = ds;
					guyIndex = i;
					break;
				}
			}
			if (guyIndex >= 0) {
				doubleDollars[guyIndex].gameObject.SetActive(true);
				newGuy.amount = amount;
				newGuy.salesid = salesid;
				if( ps.autocollect == 1) {
					newGuy.autocollect = true;
				} else {
					newGuy.autocollect = false;
					newGuy.collected = false;	
				}
				newGuy.spawnTime = Time.timeSinceLevelLoad;
				doubleDollars[guyIndex].position = pos;
				doubleDollars[guyIndex].rotation = Quaternion.identity;
			}
		} else if (amount > 0) {

			DollarScript newGuy = dollars[0].GetComponent <DollarScript>();
			int guyIndex = -1;
			for(int i = 0; i < dollars.Length; i++) {
				DollarScript ds = dollars[i].GetComponent<DollarScript>();
				if(!dollars[i].gameObject.activeSelf){
					newGuy = ds;
					guyIndex = i;
					break;
				}
			}
			if (guyIndex >= 0) {
				dollars[guyIndex].gameObject.SetActive(true);
				newGuy.amount = amount;
				newGuy.salesid = salesid;
				if( ps.autocollect == 1) {
					newGuy.autocollect = true;
				} else {
					newGuy.autocollect = false;
					newGuy.collected = false;	
				}
				newGuy.spawnTime = Time.timeSinceLevelLoad;
				dollars[guyIndex].position = pos;
				dollars[guyIndex].rotation = Quaternion.identity;
			}
		} else if (amount < 0) {
			CompensationDollarScript newGuy = compensationDollars[0].GetComponent <CompensationDollarScript>();
			int guyIndex = -1;
			for(int i = 0; i < compensationDollars.Length; i++) {
				CompensationDollarScript ds = compensationDollars[i].GetComponent<CompensationDollarScript>();
				if(!compensationDollars[i].gameObject.activeSelf){
					newGuy = ds;
					guyIndex = i;
					break;
				}
			}
			if (guyIndex >= 0) {
				compensationDollars[guyIndex].gameObject.SetActive(true);
				newGuy.amount = amount;
				// Compensation coins belong to no salesperson, so they are marked with salesid -1.
				newGuy.salesid = -1;
				newGuy.collected = false;
				newGuy.spawnTime = Time.timeSinceLevelLoad;
				compensationDollars[guyIndex].position = pos;
				compensationDollars[guyIndex].rotation = Quaternion.identity;
			}
		}
		
	}

	private void bg() {
		Application.runInBackground = true;
	}

	/// <summary>
	/// Each call charges one baseWage at once and adds it to the wages total.
	/// </summary>
	public void addWages() {
		wages += baseWage;
		funds -= baseWage;
		updateText ();
	}
}
