/*
 * Drives a research shop screen that pages through six research fields and shows the title,
 * description and cost of each field's next level. It buys that level from funds kept on the
 * persistent play manager. Start makes sure a play manager exists, fills the text tables and draws
 * the first page. next and previous wrap around the fields, and each purchase applies a stat
 * change to persistentScript, raises that field's level counter and redraws. Cost grows fivefold
 * per owned level, and Update hides the not-enough-funds notice one second after it appears.
 */
using UnityEngine;

public class ResearchScript : MonoBehaviour {
	/// <summary>
	/// Index of the field currently shown, kept between 0 and numberOfResearchFields - 1 by next
	/// and previous; it also indexes ps.researchLevels.
	/// </summary>
	public int researchID;
	public GameObject playManager;
	public int numberOfResearchFields;
	public int numberOfResearchLevels;
	public string[] researchTitles;
	/// <summary>
	/// Indexed [field, level]; the entry at a field's current level describes the upgrade that will
	/// be bought next.
	/// </summary>
	public string[,] researchDescriptions;
	public int[] researchLevels;
	persistentScript ps;
	public TextMesh researchTitle;
	public TextMesh researchDescriptionText;
	public TextMesh researchCostText;
	public GameObject notEnoughFunds;
	/// <summary>
	/// Time.timeSinceLevelLoad when the funds notice was last shown; starting at -10 keeps the
	/// notice hidden from the first frame.
	/// </summary>
	public float timeDisplayed;
	public Transform buyButton;
	public Transform pm;
	public Transform funds;
	globalFundsScript gFS;
	public int baseResearchCost;


	// Use this for initialization
	void Start () {

		gFS = funds.GetComponent<globalFundsScript>();

		GameObject manager = GameObject.FindGameObjectWithTag ("playManager");

		// When no play manager has survived from an earlier scene, one is created from the pm
		// prefab so there is a persistentScript to read and write.
		if (manager == null) {
			manager = (Instantiate (pm, new Vector3 (0, 0, 0), Quaternion.identity) as Transform).gameObject;
			DontDestroyOnLoad(manager);
		}

		DontDestroyOnLoad (manager);

		ps = manager.GetComponent<persistentScript> ();

		// These assignments override any Inspector values, and the arrays below are sized from
		// them.
		numberOfResearchFields = 6;
		numberOfResearchLevels = 4;

		baseResearchCost = 500;

		timeDisplayed = -10f;

		researchTitles = new string[numberOfResearchFields];
		researchDescriptions = new string[numberOfResearchFields, numberOfResearchLevels];

		researchTitles [0] = "Payment Processing";
		researchTitles [1] = "Advertising Campaign";
		researchTitles [2] = "Boosting The Local Economy";
		researchTitles [3] = "Cost Of Living Adjustments";
		researchTitles [4] = "Tax Avoidance, Not Evasion";
		researchTitles [5] = "Shopper's Paradise";

		//Research 0 text:

		researchDescriptions [0, 0] = "Buy new wallets for staff - that \nshould help them hold onto the cash \nfor a bit longer! \n\n"
				+ "+ Dollars appear for slightly longer";
		researchDescriptions [0, 1] = "Buy company-sponsored jackets for \nstaff with zip pockets to lock in that \ncash. \n\n"
			+ "+ Dollars appear for longer";
		researchDescriptions [0, 2] = "Buy credit card payment machines, so \nstaff can bank the payments whenever \nthey have a free moment. \n\n"
				+ "+ Dollars appear for even longer!";
		researchDescriptions [0, 3] = "Buy a near-field communication (NFC) \nkit that automatically transfers \npayments. \n\n"
			+ "+ Dollars are automatically collected";

		//Research 1 text:

		researchDescriptions [1, 0] = "Place an advert in the local \nnewspaper. \n\n"
				+ "+ Extra potential customers";
		researchDescriptions [1, 1] = "Slip some cash to a DJ at a local \nradio station to play a homemade \njingle. \n\n"
				+ "+ More potential customers";
		researchDescriptions [1, 2] = "Broadcast an advertising campaign on \nnational television. \n\n"
				+ "+ Even more potential customers!";
		researchDescriptions [1, 3] = "Launch an international tourism \nmarketing campaign on the internet. \n\n"
			+ "+ Even more potential customers!!";

		//Research 2 text:

		researchDescriptions [2, 0] = "Pay incentives to staff that buy local \nproduce. \n\n"
			+ "+ Increases overall wealth";
		researchDescriptions [2, 1] = "Provide venture capital to some small \nlocal businesses. \n\n"
			+ "+ Increases overall wealth";
		researchDescriptions [2, 2] = "Hire street cleaners and gardeners \n- first impressions are everything! \n\n"
			+ "+ Increases overall wealth";
		researchDescriptions [2, 3] = "Build a state-of-the-art factory so \nproducts can be manufactured locally. \n\n"
			+ "+ Increases overall wealth";

		//Research 3 text:

		researchDescriptions [3, 0] = "Apply for government grants for \nlocal businesses. \n\n"
				+ "+ Reduces wages (Level 4 onwards)";
		researchDescriptions [3, 1] = "Enrol staff onto apprentice schemes \nto access council subsidies. \n\n"
				+ "+ Reduces wages (Level 4 onwards)";
		researchDescriptions [3, 2] = "Negotiate a reduction in wages in \nreturn for shorter working days. \n\n"
				+ "+ Reduces wages (Level 4 onwards)";
		researchDescriptions [3, 3] = "Sign a lucrative sponsorship deal for \ncompany clothing - staff become \nwalking adverts paying for themselves! \n\n"
				+ "+ Reduces wages (Level 4 onwards)";


		//Research 4 text:

		researchDescriptions [4, 0] = "Ask staff to keep receipts so that \naccurate accounts can be written! \n\n"
			+ "+ Reduces taxes (Level 6 + 10)";
		researchDescriptions [4, 1] = "Buy a calendar and write a reminder \nto fill in a tax return. \n\n"
			+ "+ Reduces taxes (Level 6 + 10)";
		researchDescriptions [4, 2] = "Hire an accountant. Why didn't anyone \nsuggest this before‽ \n\n"
			+ "+ Reduces taxes (Level 6 + 10)";
		researchDescriptions [4, 3] = "Buy a P.O. Box overseas, and run \ncompany finances through a tax haven. \n\n"
			+ "+ Massively reduces taxes! (Level 6 + 10)";

		//Research 5 text:

		researchDescriptions [5, 0] = "Buy a run-down street stall. \n\n"
				+ "+ Opens a shop! (Level 9 + 10)";
		researchDescriptions [5, 1] = "Purchase a run-down lot to run \noperations from. \n\n"
				+ "+ Opens another shop! (Level 9 + 10)";
		researchDescriptions [5, 2] = "Buy neighbouring lots to form a run of \ncompany owned shops. \n\n"
				+ "+ Opens another shop! (Level 9 + 10)";
		researchDescriptions [5, 3] = "Obtain planning permission for a \nnewly-built premium shop. \n\n"
			+ "+ Opens another shop! (Level 9 + 10)";


		// Needs ps and both text tables, so it runs last in Start.
		loadResearchDescription ();
	}

	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began) {
				Vector3 touchPosition = new Vector3(touch.position.x, touch.position.y, 0);
				Ray ray = Camera.main.ScreenPointToRay(touchPosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
					next ();
				}
			}
		}

		// Hides the funds notice once more than one second has passed since buyResearchItem showed
		// it.
		if (Time.timeSinceLevelLoad > timeDisplayed + 1) {
			notEnoughFunds.gameObject.SetActive (false);
		}
	}

	void loadResearchDescription() {
		int level = ps.researchLevels [researchID];
		int cost = baseResearchCost;

		// The cost is baseResearchCost * 5^level: level 0 costs $500, and level 2 costs 500 * 25 =
		// $12500.
		for (int i = 0; i < level; i++) {
			cost *= 5;
		}

		// A maxed field (level 4 or more) hides the buy button and price and keeps showing the
		// last level's text, because indexing by the level itself would run past the array's
		// second dimension.
		if (ps.researchLevels [researchID] >= numberOfResearchLevels) {
			buyButton.gameObject.SetActive(false);
			researchCostText.gameObject.SetActive (false);
			researchCostText.text = "$" + cost.ToString ();
			researchTitle.text = researchTitles [researchID];
			researchDescriptionText.text = researchDescriptions [researchID, numberOfResearchLevels - 1];
		} 
		else {
			buyButton.gameObject.SetActive(true);
			researchCostText.gameObject.SetActive (true);
			researchCostText.text = "$" + cost.ToString ();
			researchTitle.text = researchTitles [researchID];
			researchDescriptionText.text = researchDescriptions [researchID, ps.researchLevels [researchID]];
		}
	}

	/// <summary>
	/// Charges the current level's cost from ps.globalFunds, applies that level's effect to
	/// persistentScript, raises the level and redraws. With too little money it only shows the
	/// notice.
	/// </summary>
	public void buyResearchItem() {
		int level = ps.researchLevels [researchID];
		int cost = baseResearchCost;
	
		for (int i = 0; i < level; i++) {
			cost *= 5;
		}

		// Funds exactly equal to the cost are enough.
		if (ps.globalFunds >= cost) {
			ps.globalFunds -= cost;
			// Refreshes the on-screen funds total after the deduction.
			gFS.updateText();
	
			// Each effect depends on the level held before buying; for example, field 0 adds 5, 10
			// and then 15 to dollarLifespan, and at level 3 it sets autocollect instead.
			switch (researchID) {
			case 0:

				if (level == 0) {
					ps.dollarLifespan += 5;
				}
				else if (level == 1) {
					ps.dollarLifespan += 10;
				}
				else if (level == 2) {
					ps.dollarLifespan += 15;
				}
				else if (level == 3) {
					ps.autocollect = 1;
				}

				break;

			case 1:

				if (level == 0) {
					ps.extraCustomers += 1;
				}
				else if (level == 1) {
					ps.extraCustomers += 1;
				}
				else if (level == 2) {
					ps.extraCustomers += 1;
				}
				else if (level == 3) {
					ps.extraCustomers += 1;
				}

				break;

			case 2:

				if (level == 0) {
					ps.baseWealth += 10;
				}
				else if (level == 1) {
					ps.baseWealth += 15;
				}
				else if (level == 2) {
					ps.baseWealth += 25;
				}
				else if (level == 3) {
					ps.baseWealth += 50;
				}

				break;

			case 3:

				if (level == 0) {
					ps.baseWage -= 50;
				}
				else if (level == 1) {
					ps.baseWage -= 50;
				}
				else if (level == 2) {
					ps.baseWage -= 50;
				}
				else if (level == 3) {
					ps.baseWage -= 50;
				}

				break;

			// Across all four levels the tax cuts add up to 5 + 5 + 10 + 19 = 39 points off
			// ps.taxRate.
			case 4:

				if (level == 0) {
					ps.taxRate -= 5;
				}
				else if (level == 1) {
					ps.taxRate -= 5;
				}
				else if (level == 2) {
					ps.taxRate -= 10;
				}
				else if (level == 3) {
					ps.taxRate -= 19;
				}

				break;

			case 5:

				if (level == 0) {
					ps.numberOfShops += 1;
				}
				else if (level == 1) {
					ps.numberOfShops += 1;
				}
				else if (level == 2) {
					ps.numberOfShops += 1;
				}
				else if (level == 3) {
					ps.numberOfShops += 1;
				}

				break;

			}

			// The increment comes after the switch so the effect matches the level that was paid
			// for; the redraw then shows the next price, five times higher.
			ps.researchLevels[researchID] ++;
			loadResearchDescription ();
		} 
		else {
			notEnoughFunds.gameObject.SetActive(true);
			// Starts the one-second timer that Update uses to hide the notice.
			timeDisplayed = Time.timeSinceLevelLoad;
		}
	}

	void OnMouseDown() {
		next ();
	}

	/// <summary>
	/// Advances to the next field, wrapping from the last field back to 0; this runs when the
	/// object is tapped or clicked.
	/// </summary>
	void next() {
		if (researchID < numberOfResearchFields - 1) {
			researchID ++;
			loadResearchDescription();
		}
		else {
			researchID = 0;
			loadResearchDescription();
		}
	}

	/// <summary>
	/// Steps back one field, wrapping from 0 to the last field; PreviousResearchScript calls this.
	/// </summary>
	public void previous() {
		if (researchID > 0) {
			researchID --;
			loadResearchDescription ();
		}
		else {
			researchID = numberOfResearchFields - 1;
			loadResearchDescription ();
		}
	}
}
