using UnityEngine;

public class hireCostTextScript : MonoBehaviour {
	public		TextMesh		hireCostText;
	public		int				numberHireSlots;			// Number of hiring slots in the game
	
	// Use this for initialization
	void Start () {
		// Removes the label when no slot is open for hiring.
		if( checkAvailableSlots() <= 0 ) {
			Destroy( gameObject );
		} else {
			// Offsets the label right and to z -2.5 so it draws in front of the slot.
			transform.position = new Vector3( transform.position.x + 0.35f, transform.position.y, -2.5f );
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// Updates the text amount
	public void updateHireCostText() {
		hireCostText.text = "$" + GameObject.FindGameObjectWithTag("fundsArea").GetComponent<MoneyHandler>().getHireCost();
	}
	
	// Moves text down a slot when needed
	public void moveTextDown() {
		// Moves the label down one hiring slot, 2.1303604 units.
		transform.Translate( 0, -2.1303604f, 0 );
		
		if( checkAvailableSlots() <= 0 ) {
			Destroy( gameObject );
		}
	}
	
	// Check amount of available hiring slots
	private int checkAvailableSlots() {
		// A slot counts as available while its id is 0 or more.
		GameObject[] slots = GameObject.FindGameObjectsWithTag( "hiring" );
		int availableSlots = 0;
		foreach( GameObject slot in slots ) {
			if( slot.GetComponent<hireScript>().checkAvailable() ) {
				availableSlots++;
			}
		}
		return availableSlots;
	}
}
