using UnityEngine;

public class CustomerBehaviour : MonoBehaviour {
	public	int				wealth;				// What the customer has left to spend
	public	float			speed;
	public	float			delayFactor;
	private	TimerScript		playPause;
	private	MoneyHandler	mh;

	// Use this for initialization
	void Start () {
		speed		=	300.0f;
		delayFactor	=	0f;
		playPause	=	GameObject.Find( "playPause" ).GetComponent<TimerScript>();
		mh			=	GameObject.Find( "fundsArea" ).GetComponent<MoneyHandler>();
		wealth		=	mh.getBaseWealth();
		updateColour();
	}
	
	// Update is called once per frame
	void Update () {
		if( playPause.getPauseState() ) {
			transform.Translate( 0, (-speed / 100) * Time.deltaTime, 0 );
			
			// back to the top of the street, with money to spend again
			if( transform.position.y < -5.1f ) {
				delayFactor = Random.value * 9.0f;
				transform.position = new Vector3( 0, 6.8f + delayFactor, 0 );
				
				float random = (Random.value*2.7f) - 1.7f;
				transform.Translate( random, 0, 0 );
				
				wealth = mh.getBaseWealth();
				updateColour();
			}
		}
	}
	
	// Green while the customer has all its wealth, turning red as it is spent
	public void updateColour() {
		byte left = (byte) Mathf.Clamp( 255f * wealth / mh.getBaseWealth(), 0, 255 );
		GetComponent<SpriteRenderer>().color = new Color32( (byte)(255 - left), left, 0, 255 );
	}
}
