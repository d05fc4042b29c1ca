using UnityEngine;

public class PlayManagerScript : MonoBehaviour {

	public Transform pm;

	// Use this for initialization
	void Start () {
		GameObject[] existingPersistentScripts = GameObject.FindGameObjectsWithTag ("playManager");

		// The manager is found by its tag, so the prefab must carry the "playManager" tag, or each
		// scene start adds another copy.
		if (existingPersistentScripts.Length == 0) {
			Instantiate(pm, new Vector3(0.0f, 0.0f, 0f), Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
