/*
 * Fades the AudioSource on MasterAudio up from silence toward maximumVolume, and back toward zero
 * once fadeoutAudio is set, closing part of the gap each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioFade : MonoBehaviour {

	public GameObject MasterAudio;



	public float maximumVolume;
	public float speed;

	public bool fadeoutAudio;

	void Start() {

		MasterAudio.GetComponent<AudioSource>().volume = 0; 
	}
	
	// Update is called once per frame
	void Update () {

		//Fading audio
	
		if(fadeoutAudio == false){
			MasterAudio.GetComponent<AudioSource>().volume = Mathf.Lerp (MasterAudio.GetComponent<AudioSource>().volume, maximumVolume, speed * Time.deltaTime);		
		}
		if(fadeoutAudio == true){
			// Fade-out ignores speed and uses a fixed rate of 3.
			MasterAudio.GetComponent<AudioSource>().volume = Mathf.Lerp (MasterAudio.GetComponent<AudioSource>().volume, 0, 3 * Time.deltaTime);		
		}

	}
}
