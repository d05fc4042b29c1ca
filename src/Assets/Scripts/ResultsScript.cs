/*
 * Builds the end-of-level results screen once in Start. It reads the level id from
 * ObjectivesManager, checks that level's objective against figures from persistentScript and
 * MoneyHandler, and places a check or cross box at a fixed spot. The win or lose text comes from
 * ps.win rather than from the objective check, and a copy of the outcome text is instantiated.
 * After a 1.2 second delay, tapping or clicking this object loads the Outcome scene.
 */
using UnityEngine;

public class ResultsScript : MonoBehaviour {
	public Transform checkBox;
	public Transform crossBox;
	public TextMesh OutcomeLine;
	/// <summary>
	/// Seconds left before input is accepted; set to 1.2 at the end of Start and counted down each
	/// frame.
	/// </summary>
	float delay;

	int levelid;

	// Use this for initialization
	void Start () {
		ObjectivesManagerScript om = GameObject.Find ("ObjectivesManager").GetComponent<ObjectivesManagerScript> ();
		GameObject playManager = GameObject.FindGameObjectWithTag ("playManager");
		persistentScript ps = playManager.GetComponent<persistentScript> ();
		MoneyHandler mH = GameObject.FindGameObjectWithTag ("fundsArea").GetComponent<MoneyHandler>();
		// Moves the outcome text to z = -3.5, the same depth as the boxes placed below.
		OutcomeLine.transform.position = new Vector3(OutcomeLine.transform.position.x, OutcomeLine.transform.position.y, -3.5f);
		
		levelid = om.levelid;

		
		int totalIncome = 0;
		int totalWageBill = 0;
		int wageBill = mH.baseWage;
		int hireSpending = mH.hireSpending;
		int compensation = mH.compensation;
		// The number of objects tagged sales sets how many netIncome entries the income checks
		// read.
		int salesmen = GameObject.FindGameObjectsWithTag ("sales").Length;
		
		switch (levelid) {
			case 1:
				// Level 1 passes when persistent funds reach at least 250.
				if(ps.funds >= 250) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
			case 2:
				if(ps.win) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
			case 3:
				// Level 3 sums exactly four slots of mH.numberOfSales and needs 30 or more.
				int totalSales = 0;
				for(int i=0; i<4; i++){
					totalSales += mH.numberOfSales[i];
				}
				if(totalSales >= 30){
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}

				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
				
			case 4:
				
				// Each salesperson adds its net income and one base wage, so 3 salespeople with a
				// base wage of 100 make a wage bill of 300.
				for(int i=0; i<salesmen; i++){
					totalIncome += mH.netIncome[i];
					totalWageBill += wageBill;
				}
				
				// Level 4 needs income to cover wages plus hiring minus compensation; for example,
				// wages of 300, hiring of 200 and compensation of 100 require an income of at
				// least 400.
				if(totalIncome >= (totalWageBill + hireSpending - compensation)) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
				
			case 5:
				
				for(int i=0; i<salesmen; i++){
					totalIncome += mH.netIncome[i];
					totalWageBill += wageBill;
				}
				
				// Levels 5 and 6 leave out compensation and require a margin of 500 and 1000 on
				// top of wages and hiring.
				if(totalIncome >= (totalWageBill + hireSpending + 500)) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
				
			case 6:
				
				for(int i=0; i<salesmen; i++){
					totalIncome += mH.netIncome[i];
					totalWageBill += wageBill;
				}
				
				if(totalIncome >= (totalWageBill + hireSpending + 1000)) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
				
			case 7:
				
				for(int i=0; i<salesmen; i++){
					totalIncome += mH.netIncome[i];
					totalWageBill += wageBill;
				}
				
				// Level 7 subtracts compensation as level 4 does and adds a 500 margin; levels 8
				// to 10 use the same rule with a 1000 margin.
				if(totalIncome >= (totalWageBill + hireSpending - compensation + 500)) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
				
			case 8:
			case 9:
			case 10:
				
				for(int i=0; i<salesmen; i++){
					totalIncome += mH.netIncome[i];
					totalWageBill += wageBill;
				}
				
				if(totalIncome >= (totalWageBill + hireSpending - compensation + 1000)) {
					Instantiate(checkBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				} else {
					Instantiate(crossBox, new Vector3(2.3f, 3.33f, -3.5f), Quaternion.identity);
				}
				
				OutcomeLine.color = new Color32(0, 0, 0, 255);
				if (ps.win) OutcomeLine.text = "You win!";
				else OutcomeLine.text = "You lose!";
				
				break;
				
			// Any other level id places no box and leaves the outcome text unchanged.
			default:
				
				break;
		}
		
		Object.Instantiate(OutcomeLine);
		
		delay = 1.2f;
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown keeps running below zero, so input stays enabled once the delay has
		// passed.
		delay -= Time.deltaTime;
		if(delay < 0) {
			foreach(Touch touch in Input.touches) {
				if(touch.phase == TouchPhase.Began) {
					Vector3 touchPosition = new Vector3(touch.position.x, touch.position.y, 0);
					Ray ray = Camera.main.ScreenPointToRay(touchPosition);
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
						go();
					}
				}
			}
		}
	}
	
	void OnMouseDown() {
		if(delay < 0) {
			go();
		}
	}
	
	void go() {
		Application.LoadLevel("Outcome");
	}
}
