/*
 * A tap on this object buys the research item through the nextButton object's ResearchScript.
 */
using UnityEngine;

public class BuyResearchScript : MonoBehaviour {
	private ResearchScript rs;

	// Use this for initialization
	void Start () {
		rs = GameObject.Find ("nextButton").GetComponent<ResearchScript>();
	}

	void OnMouseDown() {
		buy ();
	}

	void buy() {
		rs.buyResearchItem();
	}
}
