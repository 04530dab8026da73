/*
 * Gives the attached AudioSource a random pitch from 1.0 to 1.15 once at start.
 */
using UnityEngine;

public class randompitch : MonoBehaviour
{

	private AudioSource audio;

	void  Start (){
		audio = GetComponent<AudioSource> ();
		audio.pitch = Random.Range (1.0f, 1.15f);
	}

	void  Update (){
	}
}
