/*
 * Labels the TextMesh with the parent's SalesBehaviour id plus one (id 0 shows 1), or "$" without
 * one.
 */
using UnityEngine;

public class salesIDTextScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string text = string.Empty;
		if (transform.parent.gameObject.GetComponent<SalesBehaviour> () != null) {
			text = (transform.parent.gameObject.GetComponent<SalesBehaviour> ().id + 1).ToString ();
		} else {
			text = "$";
		}
		GetComponent<TextMesh> ().text = text;
	}
}
