using UnityEngine;

public class TimerScript : MonoBehaviour {
	private		float			timeLeft;			// The amount of time remaining in the level
	public		float			levelTimeLength;	// The total possible length of the level in seconds
	public		TextMesh		timerText;			// On-screen timer
	private		float			minutes;			// Time left in minutes
	private		float			seconds;			// Time left - minutes
	private		bool			paused;				// Is the game paused
	public		Sprite			playState;			// Play button
	public		Sprite			pauseState;			// Pause button
	public		float			pausedTime;			// Time spent during pause
	private		bool			finalTen;			// Last 10 seconds
	private		bool			audioPaused;		// Check that audio is paused when game is paused
	public		Transform		results;			// We can store content for our results screen in this Prefab, and pass it from scene to scene with the dont destroy on load action
	private		bool			closedTrading;		// Time has run out, level complete!
	public		Sprite			r;					// Results Sprite
	public		Transform		reset;				// Reset Button
	public		Transform		menu;				// Menu Button
	public		Transform		menuButton;			// used to store an instance of a gameobject
	public		Transform		resetButton;		// used to store an instance of a gameobject
	public		int				baseWage;			// number for wages
	
	// Use this for initialization. On-screen timer is set to the specified level timer length, and the level timer is set to zero.
	void Start () {
		baseWage = 200;
		timeLeft = levelTimeLength;
		// The level starts paused, so pausedTime counts from the first frame.
		paused = true;
		pausedTime = 0.0f;
		finalTen = false;
		audioPaused = false;
		updateTimer( 0.0f );
		closedTrading = false;
		resetButton = Instantiate (reset	, new Vector3(-2.5685f, 5.99357f, -1.5f)	, Quaternion.identity) as Transform;
		menuButton = Instantiate (menu		, new Vector3(-1.7281f	, 5.99357f, -1.5f)	, Quaternion.identity) as Transform;
		resetButton.gameObject.SetActive(false);
		menuButton.gameObject.SetActive(false);
		updateTimer( 0.0f );
	}
	
	// There are multiple cases that are possible in the timer update, such as the timer running out, etc.
	// The idea is that the timer will run down, but the level will not always end when time is up.
	void Update () {
		if( !paused ) {
			updateTimer( Time.deltaTime );
		} else {
			// Time spent paused; other scripts add this to Time.timeSinceLevelLoad through
			// getPausedTime().
			pausedTime += Time.deltaTime;
		}	
	
        // this block of code is a wrapped touch detector. From this page -> http://forum.unity3d.com/threads/175049-Mobile-Touch-Detection
        // The logic is simple, if we touch the screen, detect if the raycast (basically an invisible straight line coming from the camera which registers when it makes contact with an object)
        // has made contact with this itemsprite, if it has trigger the select
        foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
					Vector3 wp = new Vector3(touch.position.x, touch.position.y, 0.0f);
					Ray ray = Camera.main.ScreenPointToRay(wp);
					RaycastHit hit;
					
					// Physics.Raycast is the 3D raycast, so taps register only against a 3D
					// collider on this object.
					if (Physics.Raycast(ray,out hit) && hit.transform == transform) {
						togglePaused();
					}
			}
		}
		
		// closedTrading makes the end-of-level results run only once.
		if( timeLeft <= 0.0f && !closedTrading ) {
			closedTrading = true;
			
			GameObject go = GameObject.FindGameObjectWithTag("playManager");
			// Keeps the play manager alive across scene loads so the results it stores reach the
			// next scene.
			DontDestroyOnLoad(go);
			
			persistentScript ps = go.GetComponent<persistentScript>();
			
			ps.win = GameObject.Find( "ObjectivesManager" ).GetComponent<ObjectivesManagerScript>().checkWin();
			
			MoneyHandler moneyHandler = GameObject.Find("fundsArea").GetComponent<MoneyHandler>();
			ps.funds = moneyHandler.funds;
			GameObject[] salesPeople = GameObject.FindGameObjectsWithTag( "sales" );
			foreach( GameObject salesPerson in salesPeople ) {
				SalesBehaviour saleBeh = salesPerson.GetComponent<SalesBehaviour>();
				// Only ids 0 to 3 are copied into the per-salesperson results; any other id is
				// ignored.
				if( saleBeh.id >= 0 && saleBeh.id < 4 ) {
					ps.sales[saleBeh.id] = moneyHandler.numberOfSales[saleBeh.id];
					ps.income[saleBeh.id] = moneyHandler.grossIncome[saleBeh.id];
				}
			}
			ps.taxes = moneyHandler.taxAmount;
			// The sign of the compensation total is flipped for the results.
			ps.compensation = -moneyHandler.compensation;
			ps.teamSize = GameObject.FindGameObjectsWithTag( "sales" ).Length;
			ps.hireSpending = moneyHandler.hireSpending;
			ps.lastLevelID = GameObject.Find( "ObjectivesManager" ).GetComponent<ObjectivesManagerScript>().levelid;
			ps.wages = moneyHandler.wages;
			
			Transform resultsInstance = (Transform) Instantiate(results); // instantiates object (just basically calls the function)
			resultsInstance.GetComponent<SpriteRenderer>().sprite = r; // setting component to it's asset
		}
	}
	
	void OnMouseDown() {
		togglePaused();
	}
	
	// We can refer to this function to determine if time is paused
	public bool getPauseState() {
		return !paused;
	}
	
	// Time paused is collected from sprite swap button presses.
	// This will be useful in place of the generic Time.timeSinceLevelLoad elsewhere throughout the game.
	// Most uses of the generic will now be referred to this function.
	public float getPausedTime() {
		return pausedTime;
	}
	
	// This function changes between paused and playing, and makes sure the background music follows suit
	public void togglePaused() {
		paused = !paused;
		// audioPaused records that this method paused the music, so only music paused here is
		// resumed.
		if( paused && audio.isPlaying ) {
			audio.Pause();
			audioPaused = true;
		}
		else if( !paused && audioPaused ) {
			audio.Play();
			audioPaused = false;
		}
		
		if( !paused ) {
			GetComponent<SpriteRenderer>().sprite = pauseState;
			
			// The reset and menu buttons are shown only while paused.
			resetButton.gameObject.SetActive(false);
			menuButton.gameObject.SetActive(false);
		}
		else {
			GetComponent<SpriteRenderer>().sprite = playState;
			
			resetButton.gameObject.SetActive(true);
			menuButton.gameObject.SetActive(true);
		}
	}
	
	// This function updates the on-screen timer
	void updateTimer( float delta ) {
		timeLeft -= delta;
		
		if( timeLeft > 0 ) {
			// For example, 75.4 seconds left gives minutes 1 and seconds 15, shown as "1:15"; 65
			// seconds shows as "1:05".
			float minutes = Mathf.Floor( timeLeft/60 );
			float seconds = Mathf.RoundToInt( timeLeft%60 );

			if( seconds >= 10 ) {
				timerText.text = minutes + ":" + seconds;
			}
			else {
				timerText.text = minutes + ":0" + seconds;
			}
		}
		else {
			timerText.text = "0:00";
		}
		
		// Runs once: the warning sound plays and the timer turns red. Because Start calls this, a
		// level shorter than 10 seconds triggers it right away.
		if( timeLeft < 10 && !finalTen ) {
			finalTen = true;
			
			audio.Play();
			GameObject.Find( "Timer" ).GetComponent<TextMesh>().color = new Color32( 210, 0, 0, 255 );
		}
	}
}
