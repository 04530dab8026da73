/// Breathing Sphere 
/// This script is responsible for the UI mechanichs that establish the player's health. It manages when the game ends
/// and also manages when the player coughs.

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BreathingSphere : MonoBehaviour {

	public float health;

	// Distance to which the Player's chest will expand to.
	public float maxDistance;
	
	public GameObject lung;
	public bool Expand;

	// When the player has finished blowing, this tells the program
	public bool finishedBlowing;
	
	public bool overload;
	public GameObject UIBar;

	// A counter to see how many times the player has coughed
	public int timescoughed;
	
	private float overloadTimer;	
	private float speedinhale = 3.6f;
	private float speedexhale = 2f;
	private float timetoOverload = 1.5f;
	
	public GameObject blowoutEffect;
	public GameObject blowinEffect;
	
	public Text breathCounter;

	public GameObject HealthColorCounter;
	
	private Animator anim;
	public GameObject girl;
	private Animator anim2;	
	
	// references to GameObjects that hold audio
	public GameObject breathinganim;
	private bool onetime;
	public GameObject breathinSFX;
	public GameObject breathoutSFX;
	public GameObject CoughSFX;
	public GameObject SickSFX;
	
	public GameObject CameraObject;
	public float Cameradepth;
	public bool ispaused;

	private bool one_click;
	private bool timer_running;
	private float timer_for_double_click;
	public int hypercounter;
	private float delay = 0.5f;
	private bool ending;


	void Start () {

		// Default Values	
		lung.gameObject.transform.localScale = new Vector3(2f,1f,2f);
		health = 100f;
		anim = girl.GetComponent<Animator> ();
		anim2 = breathinganim.GetComponent<Animator> ();
		

	}

	
	// Update is called once per frame
	void Update () {

	// The current camera size is read once per frame so the zoom lerps below can ease from it.
	Cameradepth = CameraObject.GetComponent<Camera> ().orthographicSize;
		

		if(ispaused == true){
						UIBar.SetActive(false);

		}
		
		else{
			UIBar.SetActive(true);

		}
		
		//Pass the value of Health to the animator to determine which animation state
		anim.SetFloat ("health", health);

		// Health drains 4 per second, so a full bar lasts 25 seconds with no pickups.
		health = health - 4 * Time.deltaTime;
		//Prevent percentages outside of 100 (could be a bug)
		if (health > 100) {

			health = 100;
		}
		
		// Prevent negative percentages
		if (health < 0) {

		
			health = 0;

			// Health stays below zero on the following frames, so ending keeps EndGame to one start.
			if (!ending) {
				StartCoroutine(EndGame(0f));  // Basic framework for checking player health
				ending = true;
			}
		}

		if (health <50){
			SickSFX.SetActive(true);
		}
		else{
			SickSFX.SetActive(false);
		}
		
		
		//Shows that you are no longer holding the lung"
		
		if (Input.GetMouseButtonUp(0))
		{
			Expand = false;
		}
		//Pauses game when esc key is pressed
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ispaused = !ispaused;
		}


	//hypercounter checks how many times the mouse button is pressed
	if(hypercounter > 3){

		anim.Play ("Cough");
		lung.GetComponent<Animation>().Play ();
		
		overload = true;
		hypercounter = 0;
		}

	/// Check if player has overloaded his lungs. If True: cough. If False: continue with expansion sequence.

		// If the player has overloaded his lungs, cough. 
		if (overload == true) {

			// onetime is cleared only when the lungs finish emptying.
			if(onetime == false){
				
				CoughSFX.SetActive (true);
				onetime = true;
			}

			Expand = false;
			CoughSFX.SetActive (true);
			breathinSFX.SetActive (false);
			breathoutSFX.SetActive (false);
		}

	if (overload == false) {

		//Check to see if player clicks once
		if (Input.GetMouseButtonDown (0)) {

			Expand = true;
						
			//pass value to script to see if another click occurs
			if (one_click == false) {
				//first click has been counted
				one_click = true;
				
				//set timer to current Time
				timer_for_double_click = Time.time;
				
				Expand = true;

			}

			else {
									
							one_click = false;       //found a double click, now reset

							hypercounter++;
						}
					}
			
					//If too much time has passed, reset values so another (potential) double-click can occur.
					if (one_click == true && Time.time - timer_for_double_click > delay){
							// A lone click older than delay resets both the pending click and the
							// double-click count.
							one_click = false;
							hypercounter = 0;}
			}		

		//Display the player's health as a percent in the upper corner.
		breathCounter.text = health.ToString ("00");

	
		
		// Health scaled to 0..1 drives the color lerps and the bar size.
		float LifeColor = health/100;
		
		// Change the color of the player based on health as well
	
		HealthColorCounter.GetComponent<Renderer> ().material.color = Color.Lerp (Color.red, Color.cyan, LifeColor);
		UIBar.GetComponent<Scrollbar> ().size = LifeColor;
		ColorBlock cb = UIBar.GetComponent<Scrollbar>().colors;
		cb.normalColor = Color.Lerp (Color.red, Color.cyan,LifeColor);
		UIBar.GetComponent<Scrollbar>().colors = cb;
		//Lerp the UI bar of health to be moved 
		
		
		
		/// BREATHING MECHANIC ///
		
		// If the player is still holding the mouse button, continue to add to the air.
		if (Expand) {
				
			CameraObject.GetComponent<Camera>().orthographicSize = Mathf.Lerp (Cameradepth, 8, 1.25f* Time.deltaTime);

			breathinSFX.SetActive (true);
			breathinSFX.GetComponent<AudioSource>().volume = Mathf.Lerp (breathinSFX.GetComponent<AudioSource>().volume, .3f, 2 * Time.deltaTime);		
			breathoutSFX.SetActive (false);
			breathoutSFX.GetComponent<AudioSource>().volume = Mathf.Lerp (breathoutSFX.GetComponent<AudioSource>().volume, .3f, 2 * Time.deltaTime);

			anim.SetBool ("isbreathing", true);
			anim2.SetInteger("breathingstate",1);

			blowinEffect.SetActive(true);
			blowoutEffect.SetActive(false);

			finishedBlowing = false;
			
			//Add air to lungs
			lung.gameObject.transform.localScale += new Vector3 (speedinhale * Time.deltaTime, 0f, speedinhale * Time.deltaTime);
			
			//Stop expanding once you reach the maximum expansion
			if (lung.gameObject.transform.localScale.x > maxDistance) {
				
				// At full expansion, overloadTimer counts how long the hold lasts; the lung turns
				// black and the player coughs after timetoOverload seconds.
				lung.gameObject.transform.localScale = new Vector3 (maxDistance, 1, maxDistance);
				
				// without releasing, overload the lungs
				overloadTimer += Time.deltaTime;
				
				// The Lung color is changed based on how close the overload meter is to being reached
				
				HealthColorCounter.GetComponent<Renderer> ().material.color = Color.Lerp (HealthColorCounter.GetComponent<Renderer> ().material.color, Color.black, overloadTimer);
				
				//After timetoOverload seconds, overload the lungs.
				if (overloadTimer >= timetoOverload) {

					anim.SetTrigger("cough");
					lung.GetComponent<Animation>().Play ();

					overload = true;
					// Only coughs from holding too long are counted; the double-click cough leaves
					// timescoughed unchanged.
					timescoughed = timescoughed+1;
					overloadTimer = 0;
				}
			}
			
		}
		
		// Otherwise, release the Lung.
		if (Expand == false) {
			if(!ispaused)
			{
				// Time scale is restored only while not paused, so the tutorial's freeze is
				// released when the button is let go.
				Time.timeScale = 1; 
			}
			CameraObject.GetComponent<Camera>().orthographicSize = Mathf.Lerp (Cameradepth,11,1.3f * Time.deltaTime);
			
			overloadTimer = 0;
			
			breathinSFX.GetComponent<AudioSource>().volume = Mathf.Lerp (breathinSFX.GetComponent<AudioSource>().volume, 0, 5*Time.deltaTime);		
			breathoutSFX.GetComponent<AudioSource>().volume = Mathf.Lerp (breathoutSFX.GetComponent<AudioSource>().volume, 0, 2*Time.deltaTime);
			
			breathinSFX.SetActive (false);
			breathoutSFX.SetActive (true);
			
			anim.SetBool ("isbreathing", false); 
			anim2.SetInteger("breathingstate",2);

			
			blowinEffect.SetActive(false);
			blowoutEffect.SetActive(true);
			
			//Remove air from lungs
			lung.gameObject.transform.localScale += new Vector3 (-speedexhale * Time.deltaTime, 0f, -speedexhale * Time.deltaTime);
			
			// Two is the resting lung width, the same value Start sets; reaching it clears
			// overload so a new breath can begin.
			if (lung.gameObject.transform.localScale.x < 2) {
				
				
				lung.gameObject.transform.localScale = new Vector3 (2f, 1f, 2f);
				
				// end of the animation of coughing. Now the player is eligible for expanding a new lung.
				overload = false;
				finishedBlowing = true;
				
			}
		}
		
		
		if (finishedBlowing == true) {

			CameraObject.GetComponent<Camera>().orthographicSize = Mathf.Lerp (Cameradepth,10,5* Time.deltaTime);

			onetime = false;

			anim2.SetInteger("breathingstate", 0);
			breathinSFX.SetActive (false);	
			breathoutSFX.SetActive (false);
			CoughSFX.SetActive(false);
			
			blowinEffect.SetActive(false);
			blowoutEffect.SetActive(false);
			
		}

	}

	// The Pollution touches the +2 Object.
	public void addHealth() {
		// Above 100 this is clamped on the next Update.
		health = health + 2;
	}

	IEnumerator EndGame(float sec)
	{
		health = 0;
		
		yield return new WaitForSeconds (sec);

		GameObject.Find ("AmbientSFX").GetComponent<AudioFade> ().fadeoutAudio = true;
		// BeginFade returns how long the fade takes, so the scene loads once the screen is dark.
		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel ("End");

	}
}
