/*
 * Loads the scene named in the play manager's currentLevel and shows a growing row of dots while
 * this scene still runs. For scenes other than the listed menu-type scenes, it pauses the play
 * manager's music first.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	public Transform dot;

	private int count;
	private float stepTime;
	private float startTime;

	// Use this for initialization
	void Start () {
		count = 0;
		stepTime = 0.5F;
		startTime = Time.timeSinceLevelLoad;

		GameObject playManager = GameObject.FindGameObjectWithTag ("playManager");
		DontDestroyOnLoad (playManager);
		string levelString = playManager.GetComponent<persistentScript>().currentLevel;
		Debug.Log ("Loading: " + levelString);
		if( levelString != "menuScene" && levelString != "levelLoadScene" && levelString != "researchScene" && levelString != "investmentsScene" && levelString != "trainingScene" && levelString != "creditsScene" ) {
			playManager.GetComponent<AudioSource>().Pause();
		}
		Application.LoadLevel (levelString);
	
	}
	
	// Update is called once per frame
	void Update () {

		// startTime advances one second per dot while the threshold is 0.5 s, so the first dot
		// appears at 0.5 s and later ones every second, each 0.3 units further right.
		if (Time.timeSinceLevelLoad - startTime > stepTime) {
			startTime++;
			count++;
			Instantiate (dot, new Vector3 (1.3f + count * 0.3f, 0.0f, 0f), Quaternion.identity);
		}

	}
}
