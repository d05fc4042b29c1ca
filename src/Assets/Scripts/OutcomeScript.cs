using UnityEngine;

public class OutcomeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		persistentScript ps = GameObject.FindGameObjectWithTag ("playManager").GetComponent<persistentScript> ();

		// the level's statement
		string statement = "Level " + ps.lastLevelID + (ps.win ? ": complete!" : ": failed") + "\n\nFunds: $" + ps.funds + "\n";
		for (int i = 0; i < ps.teamSize && i < 4; i++) {
			statement += "Salesperson " + (i + 1) + ": " + ps.sales[i] + " sales, $" + ps.income[i] + "\n";
		}
		statement += "Hiring: $" + ps.hireSpending + "\nWages: $" + ps.wages + "\nTaxes: $" + ps.taxes + "\nCompensation: $" + ps.compensation;
		GetComponent<TextMesh> ().text = statement;

		// the level's funds go to the global funds, to be spent on research
		ps.globalFunds += ps.funds;

		// a win completes the level, and unlocks the next
		if (ps.win) {
			ps.levelsComplete [ps.lastLevelID - 1] = 1;
			ps.numberOfLevelsComplete = 0;
			for (int i = 0; i < ps.levelsComplete.Length; i++) {
				if (ps.levelsComplete [i] == 1) {
					ps.numberOfLevelsComplete++;
				}
			}
		}
	}
}
