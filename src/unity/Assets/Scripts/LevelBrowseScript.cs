/*
 * Drives the level-select screen, using three parallel ten-entry arrays of titles, descriptions
 * and scene names. The selected index lives in the shared play manager's persistentScript as
 * levelLoadID. Every step also writes the matching scene name to currentLevel, which the loading
 * scene reads to open that level. Tapping or clicking this object moves forward, and
 * PreviousButtonScript calls previous to move back. After each move, loadLevelDescription shows
 * the text and either the start button or a cover saying why the level is locked.
 */
using UnityEngine;

public class LevelBrowseScript : MonoBehaviour {

	public int levelID;
	public GameObject playManager;
	public string[] levelScenes;
	public string[] levelTitles;
	public string[] levelDescriptions;
	public int numberOfLevels;

	private persistentScript ps;


	public TextMesh levelTitle;
	public TextMesh levelDescription;

	public Transform pm;

	public Transform levelCoverPrefab;
	public Transform levelCover;
	public TextMesh lct;



	public Transform startButton;

	// Use this for initialization
	void Start () {
		
		// The cover is created once and hidden here; loadLevelDescription only toggles it and
		// changes its text.
		levelCover = (Transform)Instantiate (levelCoverPrefab, new Vector3 (0.0f, 0.0f, 0f), Quaternion.identity);
		// Looks up the child named levelCoverText so that lock messages can be written into it.
		lct = levelCover.gameObject.GetComponentInChildren<Transform> ().Find ("levelCoverText").GetComponent<TextMesh> ();
		levelCover.gameObject.SetActive (false);


		// get/create the persistent play manager
		playManager = GameObject.FindGameObjectWithTag ("playManager");
		// Reuses a play manager carried over from an earlier scene, so persistent progress is not
		// duplicated; a fresh one is made from the pm prefab only when none exists.
		if (playManager == null) {
			playManager = ((Transform)Instantiate (pm, new Vector3 (0.0f, 0.0f, 0f), Quaternion.identity)).gameObject;
			DontDestroyOnLoad (playManager);
		}
		DontDestroyOnLoad (playManager);
		ps = playManager.GetComponent<persistentScript>();


		numberOfLevels = 10;
		levelTitles = new string[numberOfLevels];
		levelDescriptions = new string[numberOfLevels];
		levelScenes = new string[numberOfLevels];
		levelTitles [0] = "Level 1: Starting Out";
		levelTitles [1] = "Level 2: Getting Started";
		levelTitles [2] = "Level 3: All About Sales";
		levelTitles [3] = "Level 4: Profitable";
		levelTitles [4] = "Level 5: Thief";
		levelTitles [5] = "Level 6: Death And Taxes";
		levelTitles [6] = "Level 7: Compensation Culture";
		levelTitles [7] = "Level 8: Christmas Competition";
		levelTitles [8] = "Level 9: Shop 'Til You Drop";
		levelTitles [9] = "Level 10: Big Leagues";

		levelDescriptions [0] = "Learn the ropes, and make your first \nsale.";
		levelDescriptions [1] = "Expand your sales team to keep up \nwith demand.";
		levelDescriptions [2] = "Well this is the sales game... how many \nsales can you make?";
		levelDescriptions [3] = "Starting a business is easy, but can \nyou be profitable?";
		levelDescriptions [4] = "It seems all the cash that is being \nraked in is turning a few eyes: keep \nan eye out for theives!";
		levelDescriptions [5] = "Someone has tipped of the local \ncouncil office, and a tax collector \nis out and about...";
		levelDescriptions [6] = "Following a successful lawsuit, the \nbusiness is facing slew of injury \ncompensation claims.";
		levelDescriptions [7] = "The Christmas season has commenced, \nand the street is alive with the \n sound of street merchants.";
		levelDescriptions [8] = "Investing in a shop has provided a \npermanent base for sales to be made, \nbut don't let up in the street!";
		levelDescriptions [9] = "Can you succeed despite adverse \nbusiness conditions?";

		levelScenes [0] = "StartingOut";
		levelScenes [1] = "GettingStarted";
		levelScenes [2] = "AllAboutSales";
		levelScenes [3] = "Profitable";
		levelScenes [4] = "Mugger";
		levelScenes [5] = "Taxman";
		levelScenes [6] = "RoadTrafficAccident";
		levelScenes [7] = "ChristmasCompetition";
		levelScenes [8] = "ShopTilYouDrop";
		levelScenes [9] = "BigLeagues";

		

		// A negative levelLoadID means no level has been chosen yet and resets to the first entry;
		// any other stored value resumes the browser where the player left it.
		if (ps.levelLoadID < 0) {
			levelID = 0;
			ps.levelLoadID = 0;
		} else {
			levelID = ps.levelLoadID;
		}


		// Keeps currentLevel in step with the shown entry, so pressing start loads the level on
		// screen.
		ps.currentLevel = levelScenes [levelID];
		
		loadLevelDescription ();
	}
	
	// Update is called once per frame
	void Update () {

		foreach( Touch touch in Input.touches ) {
			if( touch.phase == TouchPhase.Began ) {
				Vector3 touchPos = new Vector3(touch.position.x, touch.position.y, 0.0f);
				Ray ray = Camera.main.ScreenPointToRay(touchPos);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
					next();
				}
			}
		}

	}

	/// <summary>
	/// The level at index levelID is open when numberOfLevelsComplete is at least levelID. For
	/// example, with 3 levels complete, indices 0 to 3 (Level 1 to Level 4) are open and index 4
	/// shows the cover.
	/// </summary>
	private void loadLevelDescription() {
		// can I unlock?
		if (ps.numberOfLevelsComplete >= levelID) {
			// Index 8 (numberOfLevels - 2, Level 9) also needs researchLevels[5] above zero, even
			// when every earlier level is complete.
			if( levelID == (numberOfLevels-2) && ps.researchLevels[5] <= 0) {
				lct.text = "RESEARCH AT LEAST ONE SHOP TO ACCESS";
				levelCover.gameObject.SetActive (true);
				startButton.gameObject.SetActive(false);
			} else {
				startButton.gameObject.SetActive(true);
				levelCover.gameObject.SetActive(false);
			}



		} else {
			lct.text = "Complete Previous Level To Access";
			levelCover.gameObject.SetActive (true);
			startButton.gameObject.SetActive(false);
		}

		// Title and description are set whether or not the level is locked, so locked levels can
		// still be previewed.
		levelTitle.text = levelTitles [levelID];
		levelDescription.text = levelDescriptions [levelID];
	}


	void OnMouseDown() {

		next();
		
	}

	private void next() {
		// Wraps forward: index 9 (numberOfLevels - 1) goes back to 0; any lower index grows by
		// one.
		if (ps.levelLoadID < (numberOfLevels - 1)) {
			ps.levelLoadID++;
			levelID = ps.levelLoadID;
			ps.currentLevel = levelScenes[ps.levelLoadID];
			loadLevelDescription();
		} else {
			ps.levelLoadID = 0;
			levelID = ps.levelLoadID;
			ps.currentLevel = levelScenes[ps.levelLoadID];
			loadLevelDescription();
		}
	}

	/// <summary>
	/// Wraps backward: index 0 goes to 9; any higher index drops by one.
	/// </summary>
	public void previous() {
		if (ps.levelLoadID > 0) {
			ps.levelLoadID--;
			levelID = ps.levelLoadID;
			ps.currentLevel = levelScenes[levelID];
			loadLevelDescription();
		} else {
			ps.levelLoadID = numberOfLevels - 1;
			levelID = ps.levelLoadID;
			ps.currentLevel = levelScenes[levelID];
			loadLevelDescription();
		}
	}
}
