/*
 * Drives a falling thief that, only while the playPause timer reports play, drops down the screen,
 * respawns above it at a random height and x, and edges sideways away from the nearest salesperson
 * below it. Each frame it searches every object tagged "sales", and its trigger hides any
 * uncollected dollar with a positive amount that it touches.
 */
using UnityEngine;

public class ThiefBehaviour : MonoBehaviour {
	public	float			speed;
	public	float			delayFactor;
	public	float			degreeOfAvoidance;
	
	
	// Use this for initialization
	void Start () {
		speed				=		300.0f;
		delayFactor			=		6.0f;
		degreeOfAvoidance	=		1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if( GameObject.Find( "playPause" ).GetComponent<TimerScript>().getPauseState() ) {
			// At speed 300 the thief falls 3 units per second.
			transform.Translate( 0, (-speed / 100) * Time.deltaTime, 0 );
			
			if( transform.position.y < -5.1f ) {
				// The respawn height is 6.8 plus a random 0 to 9, so the thief reenters anywhere
				// from 6.8 to 15.8.
				delayFactor = Random.value * 9.0f;
				transform.position = new Vector3( 0, 6.8f + delayFactor, 0 );
				
				// The x offset lies in [-1.7, 1.0).
				float random = (Random.value*2.7f) - 1.7f;
				transform.Translate( random, 0, 0 );
			}
			
			GameObject[] salesPeople = GameObject.FindGameObjectsWithTag( "sales" );
			Vector3 target = new Vector3( 0, 100.0f, 0 );
			// Only salespeople within 100 units and below the thief qualify; if none do, the
			// target keeps y 100, which sends control to the else branch.
			float closestDistance = 100.0f;
			foreach( GameObject go in salesPeople ) {
				Vector3 newTarget = go.transform.position;
				float newDistance = Vector3.Distance( transform.position, newTarget );
				
				if( newDistance < closestDistance ) {
					if( newTarget.y < transform.position.y ) {
						closestDistance = newDistance;
						target = newTarget;
					}
				}
			}
			
			if( target.y < transform.position.y ) {
				if( target.x > transform.position.x && Random.value < 0.7f ) {
					transform.Translate( -0.0003f * degreeOfAvoidance, 0, 0 );
				} else if( Random.value < 0.7f ) {
					transform.Translate( 0.0003f * degreeOfAvoidance, 0, 0 );
				}
			}
			else {
				if( transform.position.x > 0.0f ) {
					transform.Translate( -0.0005f, 0, 0 );
				} else if( transform.position.x > 1.0f ) {
					transform.Translate( 0.0005f, 0, 0 );
				}
			}
			
			// After all the moves, x is clamped to [-3.3, 1.0] and z is forced to 0.
			transform.position = new Vector3( Mathf.Clamp( transform.position.x, -3.3f, 1.0f ), transform.position.y, 0 );
		}
	}
	
	void OnTriggerEnter2D( Collider2D other ) {
		if( other.gameObject.tag == "Dollar" ) {
			DollarScript dollarScript = other.gameObject.GetComponent<DollarScript>();
			if( dollarScript.getCollected() == false && dollarScript.amount > 0 ) {
				other.gameObject.SetActive( false );
			}
		}
	}
}
