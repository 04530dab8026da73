/*
 * Types a message into a UI Text letter by letter. Start picks the message from the loaded scene
 * name and starts TypeText, which grows a private string, and Update copies that string into the
 * Text component every frame. A click while typing shows the whole message at once, and a click
 * after it finishes fades the screen and loads levelname.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Texttyper : MonoBehaviour {

	public GameObject gameManager;
	public string levelname;
	public AudioClip sound;
	public float letterPause = 0.05f;
	public string message;
	private string text;
	public Text Counter;
	public int Clicked = 0;
	public bool isfinished = false;
	public bool gonext = false;
	private bool onetime = false;

	// Use this for initialization
	void Start () {

		if (Application.loadedLevelName == "WinTitles") {
			message = "Air pollution is a daily reality for people like me living in China. Like many developed countries during their industrialization, production takes a priority over health and safety.\n \nThis is a global issue and by generating international and local awareness, authorities will be pressured to invest more into renewable energy sources.\n\nAir pollution is not caused by the people, but through economic models determined by policy makers. Please share this game and help start the conversation.\n\nThanks again for playing Hazy Days.";
		} else {
			message = "Chinese New Year is this Saturday and I can't wait to visit my Grandmother.\n\nUnfortunately, the pollution is TERRIBLE this time of year. \n\nCan you keep me healthy through 7 hazy days?";
		}

		// Counter is looked up on this object at Start, replacing any inspector value.
		Counter = gameObject.GetComponent<Text>();
		text = string.Empty;
		StartCoroutine(TypeText ());
	}

	IEnumerator TypeText () {
		// Each letter waits one frame plus letterPause seconds. At 0.05 s, a 200-character message
		// takes just over 10 s plus 200 frames.
		foreach (char letter in message.ToCharArray()) {
			// isfinished is set back to false before each letter, so it stays true only after the
			// last one.
			isfinished = false;
			text += letter;
			// The clip plays only when a sound is assigned, and needs an AudioSource on this
			// object.
			if (sound)
				GetComponent<AudioSource>().PlayOneShot (sound);
				yield return 0;
				yield return new WaitForSeconds (letterPause);
				isfinished = true;
		}
	}


	
	// Update is called once per frame
	void Update () {
		
		// Copying every frame is what makes both the typed letters and a skipped full message
		// appear.
		Counter.text = text;

		if (Input.GetMouseButtonDown (0)) {
			// gonext keeps EndGame from starting twice on repeated clicks.
			if(isfinished == true && gonext == false){
				gonext = true;

				StartCoroutine (EndGame (0f));
			}

			// This check runs after the one above in the same click. The skip therefore sets
			// isfinished true without also starting EndGame, and a second click is needed to
			// continue. onetime allows only one skip.
			if(isfinished == false && onetime ==false){
				// Stopping all coroutines halts TypeText so it cannot keep appending letters after
				// text is replaced.
				StopAllCoroutines();
				text = message;
				onetime = true;
				isfinished = !isfinished;
			}
			}

			}
	
	/// <summary>
	/// BeginFade(1) returns how long the fade lasts, and the load waits that long before switching
	/// to the inspector-set levelname.
	/// </summary>
	IEnumerator EndGame(float sec)
	{
		yield return new WaitForSeconds (sec);
		//screenfade, set amount of time, and then fade screen off and load the next level
		
		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel (levelname);
	}
	
}
