/*
 * Shows a game-over message naming the days left, typed one letter at a time into Counter, which a
 * click completes at once; LoadLevel1 restarts the run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class EndRestart : MonoBehaviour {

	public GameObject gameManager;
	
	public AudioClip sound;
	public string message;
	
	public GameObject Music;

	public int daysleft;


	private string text;

	public Text Counter;
	public Text instructions;
	

	public bool onetime;

	public float letterPause = 0.05f; //Player letter pause when showing instructions
	
	// Use this for initialization
	void Start () {
		
		daysleft = PlayerPrefs.GetInt("VacationDays");
		// The stored count is raised by one before display and saved back raised in LoadLevel1, so
		// a stored 2 shows and saves 3.
		daysleft = daysleft+1;

		// Only a count of 1 takes the singular Day.
		if (daysleft == 1) {
			
				message = "Looks like I'll have to wait until next year to see Grandmother... \n\n You had " + daysleft.ToString () + " Day left before Vacation.";
			instructions.text = message;
			
		
		} else {
						message = "Looks like I'll have to wait until next year to see Grandmother... \n\n You had " + daysleft.ToString () + " Days left before Vacation.";
			instructions.text = message;
		
		}


		
		text = string.Empty;
		
		
		StartCoroutine(TypeText ());
		
	}
	
	//Update is called once per frame
	void Update () {
		
		Counter.text = text;
		
		if (Input.GetMouseButtonDown (0)) {
			
			StopAllCoroutines ();
			text = message;
		}
		
	}
	

	
	public void LoadLevel1() {
		
		if (onetime == false){
			// The copy is renamed Music, the name MusicDontDestroy looks up; onetime keeps it to
			// one copy.
			GameObject musicCopy = Instantiate (Music, new Vector3(0f, 0f, 0f), Quaternion.identity);
			musicCopy.name = "Music";
			
			onetime = true;
		}
		GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		
		PlayerPrefs.SetInt ("VacationDays", daysleft);
		PlayerPrefs.SetFloat ("healthcounter", 100);
		// The scene loads right away, without waiting for the fade BeginFade started.
		Application.LoadLevel ("Skyline");
	}
	
	IEnumerator TypeText () {
		
		
		
		foreach (char letter in message.ToCharArray()) {
			
			text += letter;
			if (sound)
				GetComponent<AudioSource>().PlayOneShot (sound);
			// Each letter waits a frame and then letterPause seconds.
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
		
	}

}
