using UnityEngine;

// This is a script to make the resolution screen-size independent for all users. Some users (ipad, whatever) have weird screen ratios
// and as such, the camera's rectangle is set 
public class camera : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.Portrait; // set orientation
		
		// width height combination chosen for ratio
		float targetaspect = (float) 1080/1920; // create a target ratio (this is our game's ratio that we want localized to each player)
		float windowaspect = (float) Screen.width/ (float) Screen.height; // find the ratio for this user
		float scaleheight = windowaspect/targetaspect; // sets the scale, basically tell us if the player's screen is wider or taller
		Camera camera = GetComponent<Camera>(); // get access to the camera
		
		// if the window ratio is less than 1, that means the window is taller than the camera, and we adjust it's height accordingly
		if(scaleheight <1) {
			Rect rect = camera.rect;
			
			rect.width = 1;
			rect.height = scaleheight;
			rect.x =0;
			rect.y = (1-scaleheight)/2;
			
			camera.rect = rect;
		} else { // add pillarbox otherwise
			// For example, a 768x1024 window has an aspect of 0.75 and scaleheight 1.333, giving a
			// pillarbox width of 0.75 with x 0.125.
			float scalewidth = 1/scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1;
			rect.x = (1-scalewidth)/2;
			rect.y = 0;
			
			camera.rect = rect;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
