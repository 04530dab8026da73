/*
 * Keeps this object across scene loads except in End, breatheTutorial and Menu, where it is
 * destroyed, and sets the volume of the object named Music each frame according to the scene.
 */
using UnityEngine;

public class MusicDontDestroy : MonoBehaviour {

	public GameObject MasterAudio;
	public float audiofade;

	void Start () {

	}

	void LateUpdate(){

		if (Application.loadedLevelName == "End" || Application.loadedLevelName == "breatheTutorial" || Application.loadedLevelName == "Menu"){
			Destroy(gameObject);
		}

		else {
			DontDestroyOnLoad(gameObject); 
		}

		if (Application.loadedLevelName == "StartTitles" || Application.loadedLevelName == "Cough"){
			MasterAudio = GameObject.Find("Music");
			MasterAudio.GetComponent<AudioSource>().volume = 0.65f;
		}

		if (Application.loadedLevelName == "breathe") {

			MasterAudio = GameObject.Find("Music");
			audiofade = GameObject.Find("GameManager").GetComponent<BreathingSphere>().health /100;
			// Below half health the music follows health down, so health 30 eases toward 0.3; at
			// 50 or more it eases toward 0.65.
			if(audiofade <.5){
				MasterAudio.GetComponent<AudioSource>().volume = Mathf.Lerp (MasterAudio.GetComponent<AudioSource>().volume, audiofade, 3 * Time.deltaTime);		
			}
			else{
				MasterAudio.GetComponent<AudioSource>().volume = Mathf.Lerp (MasterAudio.GetComponent<AudioSource>().volume, 0.65f, 3 * Time.deltaTime);		
			}
		}

	}
}
