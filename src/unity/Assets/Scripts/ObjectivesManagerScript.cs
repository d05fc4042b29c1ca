/*
 * Decides whether the current level's goal is met, using the level number in levelid (1 to 10);
 * any other value never wins. Levels 1 to 3 check funds, salesperson count and total sales. From
 * level 4 on, net income summed over the salespeople must cover one base wage each, plus hire
 * spending and a per-level extra.
 */
using UnityEngine;

public class ObjectivesManagerScript : MonoBehaviour {
	
	public int levelid;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool checkWin() {
		bool win = false;

		MoneyHandler mh = GameObject.Find ("fundsArea").GetComponent<MoneyHandler> ();
		int net, wageBill;
		wageBill = mh.baseWage;
		int totalWageBill = 0;
		int hireSpending = mh.hireSpending;
		int comp = mh.compensation;
		int salesmen = GameObject.FindGameObjectsWithTag ("sales").Length;
		
		int salesTotal;
		switch (levelid) {
		    
		case 1:
			if (GameObject.Find ("fundsArea").GetComponent<MoneyHandler> ().funds >= 250) {
				win = true;
			}
			break;
		case 2:
			if (GameObject.FindGameObjectsWithTag ("sales").Length >= 2) {
				win = true;
			}
			break;
		case 3:
			salesTotal = 0;
			for (int i = 0; i < 4; i++) {
				salesTotal += mh.numberOfSales [i];
			}
			if (salesTotal >= 30) {
				win = true;
			}
			break;
		case 4:
			net = 0;
			for (int i = 0; i < salesmen; i++) {
				net += mh.netIncome [i];
				totalWageBill += wageBill;
			}
			// comp holds negative compensation amounts, so subtracting it raises the target. For
			// example, 2 salespeople at a base wage of 100, hire spending of 500 and comp of -200
			// need a net income of 900.
			if (net >= totalWageBill + hireSpending - comp) {
				win = true;
			}
			break;
		case 5:

			net = 0;
			for (int i = 0; i < salesmen; i++) {
				net += mh.netIncome [i];
				totalWageBill += wageBill;
			}
			if (net >= totalWageBill + 500 + hireSpending) {
				win = true;
			}
			break;
		case 6:
			net = 0;
			for (int i = 0; i < salesmen; i++) {
				net += mh.netIncome [i];
				totalWageBill += wageBill;
			}
			if (net >= totalWageBill + 1000 + hireSpending) {
				win = true;
			}
			break;
		case 7:
			net = 0;
			for (int i = 0; i < salesmen; i++) {
				net += mh.netIncome [i];
				totalWageBill += wageBill;
			}
			if (net >= totalWageBill + hireSpending - comp + 500) {
				win = true;
			}
			break;
		case 8: case 9: case 10:
			net = 0;
			for (int i = 0; i < salesmen; i++) {
				net += mh.netIncome [i];
				totalWageBill += wageBill;
			}
			if (net >= totalWageBill + hireSpending - comp + 1000) {
				win = true;
			}

			break;
		default:
			break;
		}
		return win;
	}
}
