/*
 * Sends the player to the loading scene on tap or click. For the listed menu-type scenes, it first
 * writes level into the play manager's currentLevel. For any other value, currentLevel keeps what
 * the level browser set, so the loading scene opens that level.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {
	public string level;
	public bool returnFromLevel;

	// Update is called once per frame
	void Update () {
		
		foreach( Touch touch in Input.touches ) {
			if( touch.phase == TouchPhase.Began ) {
				Vector3 touchPos = new Vector3(touch.position.x, touch.position.y, 0.0f);
				Ray ray = Camera.main.ScreenPointToRay(touchPos);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit) && hit.transform == transform) {
					load();
				}
			}
		}
	}
	
	void OnMouseDown() {
		load();
	}

	void load() {
		if (level == "levelLoadScene" || level == "researchScene" || level == "investmentsScene" || level == "trainingScene" || level == "creditsScene") {
			GameObject playManager = GameObject.FindGameObjectWithTag ("playManager");
			DontDestroyOnLoad (playManager);
			persistentScript ps = playManager.GetComponent<persistentScript>();
			ps.currentLevel = level;
			// Restarts the play manager's audio, which LoadingScript pauses when entering a game
			// level.
			if (returnFromLevel) {
				ps.GetComponent<AudioSource> ().Play ();
			}
		}
		Application.LoadLevel ("loadingScene");
	}
}
