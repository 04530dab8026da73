/*
 * Keeps this object across scene loads until StartTitles, where it is destroyed, and holds the
 * object named Music at volume 0.65 in breatheTutorial.
 */
using UnityEngine;

public class MusicDontDestroyTutorial : MonoBehaviour {

	public GameObject MasterAudio;
	public float audiofade;

	void Start () {

	}
	
	void LateUpdate(){
		
		if (Application.loadedLevelName == "StartTitles") {
			Destroy (gameObject);
		} else {
			DontDestroyOnLoad (gameObject); 
		}
		if (Application.loadedLevelName == "breatheTutorial"){
			MasterAudio = GameObject.Find("Music");
			MasterAudio.GetComponent<AudioSource>().volume = 0.65f;
		}

	}
}
