using UnityEngine;

public class SadSongEnding : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Keeps this object alive only across the two ending scenes and removes it in any other
		// scene.
		if (Application.loadedLevelName == "End" || Application.loadedLevelName == "EndTitles") {
			DontDestroyOnLoad (gameObject);
		} 
				

		else { Destroy (this.gameObject);
		}
	}
}
