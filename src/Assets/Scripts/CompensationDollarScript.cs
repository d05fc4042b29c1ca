using UnityEngine;

// Compensation is always paid: the dollar heads for the funds area by itself
public class CompensationDollarScript : DollarScript {

	void Awake () {
		autocollect = true;
	}
}
