using UnityEngine;

public class VehicleBehaviourScript : MonoBehaviour {
	public	float			speed;					// This is just speed, duh
	public	Transform		compensationDollar;		// Dollar to display when there's a collision
	public	int				compensationAmount;		// Amount of compensation for a collision
	
	// Use this for initialization
	void Start () {
		speed						=		5.0f;
		compensationAmount			=		50;
		
		selectColour();
	}
	
	// Update is called once per frame
	void Update () {
		// Only move when level is not paused
		if( GameObject.Find( "playPause" ).GetComponent<TimerScript>().getPauseState() ) {
			// Moves upward only while the game is running. The off-screen reset below is checked
			// even while paused.
			transform.position = new Vector3( transform.position.x, transform.position.y + (Time.deltaTime*speed), transform.position.z );
		}
		
		// Reset position when off screen and change appearance
		if( transform.position.y > 7.6f ) {
			selectColour();
			transform.rotation = Quaternion.identity;
			transform.position = new Vector3( 0, -6.55f, 0 );
			
			float random = (Random.value*0.36f) - 2.82f;
			transform.Translate( random, 0, 0 );
		}
	}
	
	// Select a colour for the car
	void selectColour() {
		Color32 colour;
		// Each branch draws a new random value, so the chances are 20% grey, 32% dark red, 28.8%
		// orange, 15.36% red and 3.84% white.
		if( Random.value > 0.8f ) {
			colour = new Color32( 80, 80, 80, 255 );
		} else if( Random.value > 0.6f ) {
			colour = new Color32( 128, 0, 0, 255 );
		} else if( Random.value > 0.4f ) {
			colour = new Color32( 255, 127, 0, 255 );
		} else if( Random.value > 0.2f ) {
			colour = new Color32( 255, 36, 0, 255 );
		} else {
			colour = new Color32( 255, 255, 255, 255 );
		}
		GetComponent<SpriteRenderer>().color = colour;
	}
	
	void OnCollisionEnter2D( Collision2D other ) {
		if( other.gameObject.tag == "customer" || other.gameObject.tag == "taxman" || other.gameObject.tag == "thief" || other.gameObject.tag == "sales" ) {
			Vector3 point = other.transform.position;
			Transform dollarInstance = (Transform) Instantiate(compensationDollar, new Vector3(point.x, point.y, -2), Quaternion.identity);
			CompensationDollarScript dollarScript = dollarInstance.GetComponent<CompensationDollarScript>();
			// The compensation dollar carries a negative amount and is drawn at z -2, in front of
			// the scene.
			dollarScript.amount = -compensationAmount;
			
			// Salespeople are not moved; customers, tax men and thieves respawn at the top with x
			// in -1.7 to 1.0.
			if( other.gameObject.tag == "customer" || other.gameObject.tag == "taxman" || other.gameObject.tag == "thief" ) {
				float random = (Random.value*2.7f) - 1.7f;
				other.transform.position = new Vector3( random, 6.8f, 0 );
			}
		}
	}
}
