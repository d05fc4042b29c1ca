/*
 * Moves a rival salesperson toward a random target while the game is unpaused, and picks a new
 * target every stepTime seconds of level time plus paused time. When it hits a customer it may
 * take part of that customer's wealth and grow, and when it hits an object tagged "sales" it
 * shifts its target away from it. Start must fetch the shared TimerScript before Update uses it.
 */
using UnityEngine;

public class competitionScript : MonoBehaviour {
	public	Vector3			target;
	public	int				experienceRate;
	public	float			spawnTime;			// The time of spawn
	public	float			stepTime;			// Random movement every this amount of seconds
	private TimerScript		playPause;			// Reference to playPause script
	public	float			saleProportion;		// Proportion of wealth to take on successful sale
	public	float			chanceOfSuccess;	// Chance of success for a sale
	public	int				id;					// Id of the player
	private	int				count;				// Count of sales people
	public	float			speed;				// Speed

	// Use this for initialization
	void Start () {		
		target			= 	setTarget();
		experienceRate	=	1;
		spawnTime		=		Time.timeSinceLevelLoad;
		stepTime		=		5.0f;
		
		playPause		=		GameObject.Find( "playPause" ).GetComponent<TimerScript>();
		
		saleProportion	=		0.7f;
		chanceOfSuccess	=		0.85f;
		speed = 1.0f;
		
		GameObject[] salesPeople =	GameObject.FindGameObjectsWithTag( "otherSales" );
		id	=			-1;
		// id ends up one less than the count of objects tagged "otherSales", so with three such
		// objects it is 2.
		id			+=			salesPeople.Length;
	}
	
	// Update is called once per frame
	void Update () {
		if( playPause.getPauseState() ) {
			if( transform.position.y >= target.y ) {
				transform.Translate( 0, -0.005f, 0 );
			}
			if( transform.position.y < target.y ) {
				transform.Translate( 0, 0.005f, 0 );
			}
			if( transform.position.x >= target.x ) {
				transform.Translate( -0.005f, 0, 0 );
			}
			if( transform.position.x < target.x ) {
				transform.Translate( 0.005f, 0, 0 );
			}
			transform.position = Vector3.MoveTowards( transform.position, target, speed*Time.deltaTime );
			
			// Half the collider width pads the clamp so the whole body stays inside the bounds.
			float padding = GetComponent<Collider2D>().bounds.size.x / 2.0f;
			transform.position = new Vector3( Mathf.Clamp( transform.position.x, -3.6f + padding, 1.3f - padding ), Mathf.Clamp( transform.position.y, -5.3f + padding, 6.3f - padding ), 0 );
			
			// With spawnTime 0 and stepTime 5, the target changes once the sum passes 5, and
			// spawnTime becomes 5 for the next interval.
			if( Time.timeSinceLevelLoad + playPause.getPausedTime() - spawnTime > stepTime ) {
				spawnTime += stepTime;
				target = setTarget();
			}
		}
	}
	
	void OnCollisionEnter2D( Collision2D other ) {
		if( other.gameObject.tag == "customer" ) {
			if( chanceOfSaleSuccess() ) {
				// A customer with wealth 100 loses 70.
				int wealthAmount = Mathf.RoundToInt( saleProportion * other.gameObject.GetComponent<CustomerBehaviour>().wealth);
				CustomerBehaviour cb = other.gameObject.GetComponent<CustomerBehaviour>();
				cb.wealth -= wealthAmount;
				cb.updateColour();
				addSalesExperience();
			}
		} else if( other.gameObject.tag == "sales" ) {
			// One random amount in [0,1) moves the target away from the other object on both axes;
			// equal coordinates count as the other being above or to the right.
			float random = Random.value;
			if( other.transform.position.x >= transform.position.x ) {
				if( other.transform.position.y >= transform.position.y ) {
					target.x -=	random;
					target.y -=	random;
				} else {
					target.x -=	random;
					target.y +=	random;
				}
			} else {
				if( other.transform.position.y >= transform.position.y ) {
					target.x +=	random;
					target.y -=	random;
				} else {
					target.x +=	random;
					target.y +=	random;
				}
			}
		}
	}
	
	private void addSalesExperience() { // Bonuses for skilled salesmen
		if( transform.localScale.x <= 0.15f ) {
			if( transform.localScale.y <= 0.15f ) {
				transform.localScale = new Vector3( transform.localScale.x + experienceRate*0.0005f, transform.localScale.y + experienceRate*0.0005f, 1 );
			}
		}
		// The radius and mass keep growing with each sale, even after the scale stops at 0.15.
		GetComponent<CircleCollider2D>().radius	 	+= experienceRate*0.0005f;
		GetComponent<Rigidbody2D>().mass			+= 0.01f;
	}
	
	// Target is set at random within the play area
	private Vector3 setTarget() {
		// Dividing by 3 limits random targets to x in [-1.1, 0.33) and y in [-1.7, 2.27), so these
		// clamps never bind.
		return new Vector3( Mathf.Clamp( (Random.value*4.3f - 3.3f) / 3, -3.3f, 1f ), Mathf.Clamp( (Random.value*11.9f - 5.1f) / 3, -5.1f, 6f ), 0 );
	}
	
	public void setTarget( Vector3 p ) {
		target =		new Vector3( Mathf.Clamp( p.x, -3.3f, 1f ), Mathf.Clamp( p.y, -5.1f, 6f ), 0 );
	}
	
	private bool chanceOfSaleSuccess() {
		return Random.value < chanceOfSuccess;
	}
}
