using UnityEngine;

public class hireScript : MonoBehaviour {
	public	Transform	salesPerson;
    bool hired;			// is the object hired
	
	public	int		id; 		// number for id
	
	private	bool	currentSlot;// Can we hire in this slot at this moment
	
	public	Sprite	closed;
	
	// Use this for initialization
	void Start () {
		if( !checkAvailable() ) {
			GetComponent<SpriteRenderer>().sprite = closed;
		}
		hired = false;
	}
	
	// Update is called once per frame
	void Update () {
		// this block of code is a wrapped touch detector. From this page -> http://forum.unity3d.com/threads/175049-Mobile-Touch-Detection
        // The logic is simple, if we touch the screen, detect if the raycast (basically an invisible straight line coming from the camera which registers when it makes contact with an object)
        // has made contact with this itemsprite, if it has trigger the select
        foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
					Vector3 wp = new Vector3(touch.position.x, touch.position.y, 0.0f);
					Ray ray = Camera.main.ScreenPointToRay(wp);
					RaycastHit hit;
					
					if (Physics.Raycast(ray,out hit) && hit.transform == transform) {
						if( checkCurrentSlot() ) {
							hire();
						}
					}
			}
		}
        
        if (hired) {
            // if hired, move it to the right
            transform.Translate(3 * Time.deltaTime, 0f, 0f);
        }
        
        // A hired slot slides right at 3 units per second and is destroyed past x = 10.
        if (transform.position.x > 10) {
            // once the hired slot has moved past x = 10, destroy the object
            Destroy(gameObject);
        }
	}
	
	// hire function (pretty much just a button press)
	void hire() {
		MoneyHandler moneyHandler = GameObject.FindGameObjectWithTag("fundsArea").GetComponent<MoneyHandler>();
		if( moneyHandler.funds >= moneyHandler.getHireCost() ) {
			hired = true;
			moneyHandler.payForHire();
			
			// Wages are added only from level id 4 onward.
			if( moneyHandler.levelid >= 4 ) {
				moneyHandler.addWages();
			}
			
			moneyHandler.updateText();
			Instantiate (salesPerson, new Vector3(0, 0, 0), Quaternion.identity);
			
			hireCostTextScript hireCostText = GameObject.FindGameObjectWithTag( "hireCostText" ).GetComponent<hireCostTextScript>();
			// Setting id to -1 marks this slot as used. checkAvailable() then fails and the next
			// slot becomes current.
			id = -1;
			hireCostText.updateHireCostText();
			hireCostText.moveTextDown();
		}
	}
	
	void OnMouseDown() {
		if( checkCurrentSlot() ) {
			hire();
		}
	}
	
	// Make sure that the amount we can hire at a time is 1.
	bool checkCurrentSlot() {
		GameObject[] hireSlots = GameObject.FindGameObjectsWithTag( "hiring" );
		currentSlot = true;
		// Only the slot with the lowest positive id among slots still unused can hire. A slot with
		// id 0 never passes.
		if( id > 0 ) {
			foreach( GameObject hireSlot in hireSlots ) {
				if( hireSlot.GetComponent<hireScript>().id != -1 && hireSlot.GetComponent<hireScript>().id < id ) {
					currentSlot = false;
				}
			}
		} else {
			currentSlot = false;
		}
		return currentSlot;
	}
	
	public bool checkAvailable() {
		return id >= 0;
	}
}
