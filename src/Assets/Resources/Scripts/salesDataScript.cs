/*
 * Condenses income and sales counts into short strings and writes both to a TextMesh.
 */
using UnityEngine;

public class salesDataScript : MonoBehaviour {
	public TextMesh t;

	public string totalIncome;
	public string numberOfSales;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void updateSalesData(int income, int sales){
		totalIncome = formatAmount(income);
		numberOfSales = formatAmount (sales);
		t.text = "$" + totalIncome + "\n\nSales:\n" + numberOfSales;
	}

	public string formatAmount(int amount){
		bool isNegative = amount < 0;
		int pAmount = Mathf.Abs (amount);
		
		string formatAmount;
		
		// Integer division truncates, so 15500 gives 15K and 2999999 gives 2M. Values under 10000
		// are shown in full.
		if (pAmount < 10000) {
			formatAmount = pAmount.ToString();
		} else if(pAmount < 1000000) {
			formatAmount = (pAmount / 1000).ToString() + "K";
		} else if(pAmount < 1000000000) {
			formatAmount = (pAmount / 1000000).ToString() + "M";
		} else {
			formatAmount = (pAmount / 1000000000).ToString() + "B";
		}

		// The sign is added back after scaling, so -25000 gives -25K.
		if (isNegative) {
			formatAmount = "-" + formatAmount;
		}

		return formatAmount;
	}
}
