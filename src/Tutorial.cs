/*
 * Runs a six-stage tutorial in which tutorialnumber picks the block of Update that runs each
 * frame, and each stage counts mouse clicks in its own counter to step through instruction text.
 * Each step switches the lung, spawner, health display and distance objects on or off, and
 * enables, disables or sets health on the GameManager's BreathingSphere. The breathing stages
 * watch the lung's x scale: at the top it is pinned and time may be frozen, and at the bottom a
 * completed breath counts as a try. Once a stage's condition is met, a fade starts and
 * NextTutorial raises tutorialnumber after one second. Stage 6 ends by fading and loading
 * CoughTutorial through Logic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tutorial : MonoBehaviour {

	public GameObject girl;
	/// <summary>
	/// Starts at 1, and only NextTutorial raises it; Update handles stages 1 to 6.
	/// </summary>
	public int tutorialnumber = 1;
	float Timer = 15f;
	float Timer2 = 9f;
	float Timer3 = 9f;
	float Timer4 = 5f;
	public GameObject GameManager;
	public GameObject Spawner1;
	public GameObject Spawner2;
	public GameObject Spawner3;
	public Text instructions;
	public GameObject lung;
	public GameObject bellSFX;
	public GameObject lungMaster;
	public GameObject lunghealthtutorial;
	public GameObject UIBar;
	/// <summary>
	/// Health fraction from 0 to 1, used as the scrollbar size and as the Lerp factor from red to
	/// cyan.
	/// </summary>
	public float currentcolor;
	public GameObject HealthColorCounter;
	public GameObject Distancemeter;
	public GameObject icon;
	/// <summary>
	/// Tries are counted once per held full inhale, with the matching onetime flag blocking repeats
	/// until the lung is back at the bottom.
	/// </summary>
	int Timestried;
	public int Timestried2;
	int Timestried3;
	int Timestried4;
	bool onetime;
	bool onetime2;
	bool onetime3;
	bool onetime4;
	public GameObject breathinSFX;
	public GameObject breathoutSFX;
	/// <summary>
	/// Callers set this false on every frame their advance condition holds, so many NextTutorial
	/// coroutines queue up; the first to resume raises the stage and sets it true, and the rest
	/// then skip.
	/// </summary>
	bool onetimetutorialnext;

	Animator anim;
	int clicked = 0;
	int clicked1 = 0;
	int clicked2 = 0;
	int clicked3 = 0;
	int clicked4 = 0;
	int clicked5 = 0;

	public GameObject[] healthicon;
	public GameObject[] typedescription;

	/// <summary>
	/// Set when the lung reaches full size and cleared at the bottom, so it marks an exhale in
	/// progress.
	/// </summary>
	public bool done;
	void Start () {
	
		anim = girl.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if (tutorialnumber == 1) {
			
			
			
			// Clicks past the last step are clamped, so the final step keeps running.
			if (Input.GetMouseButtonDown (0)) {
				clicked1 += 1;
				if (clicked1 >= 3) {
					clicked1 = 3;
				}
				
			}
			if (clicked1 == 0) {
				instructions.text = "Hello! My name is Xiao Feng. \n (Click to continue)";
				GameManager.GetComponent<BreathingSphere> ().enabled = false;
				lungMaster.SetActive (false);
				lunghealthtutorial.SetActive (false);
			}
			if (clicked1 == 1) {
				instructions.text = "I'm 10 years old and I live in China.";
			}
			if (clicked1 == 2) {
				instructions.text = "[Click and HOLD] to Inhale";
				lungMaster.SetActive (true);
				lung.SetActive (true);
				lunghealthtutorial.SetActive (false);
			}
			if (clicked1 == 3) {
				GameManager.GetComponent<BreathingSphere> ().enabled = true;
				// Health is reset every frame, so this practice stage cannot drain it.
				GameManager.GetComponent<BreathingSphere>().health = 100f;
				// A scale of 2 is the empty lung. After three counted inhales (Timestried 3),
				// returning here starts the fade to stage 2.
				if (lung.gameObject.transform.localScale.x <= 2f) {
					done = false;
					onetime = false;
					if(Timestried > 2)
					{
						GameManager.GetComponent<BreathingSphere>().enabled = false;
						instructions.text = string.Empty;
						GameObject.Find("GameManager").GetComponent<FadeTransition>().fadenow = true;	
						StartCoroutine (NextTutorial (1f));
						onetimetutorialnext = false;
						instructions.text = "[Click and HOLD] to Inhale";
					}
					else{
					instructions.text = "[Click and HOLD] to Inhale";
					
					
					}
				}
				if (done) {
					if (lung.gameObject.transform.localScale.x <= 6f) {
						
						instructions.text = "Keep exhaling...";
					}
				}
				// A scale of 7.8 is a full inhale. The scale is pinned there and time stops on
				// every frame it stays, and a try counts only while the button is held; any
				// smaller scale restores timeScale 1.
				if (lung.gameObject.transform.localScale.x >= 7.8f){
					lung.gameObject.transform.localScale = new Vector3(7.8f, 1f,7.8f);
					if (Input.GetMouseButton(0)) {
						instructions.text = "Release to Exhale";
						if(!onetime)
						{
							Timestried+=1;
							onetime = true;
						}
								done = true;
					}
					
					FreezeTime();
					
				}
				
				else {
					ResumeTime();
				}
			}
		}
		if (tutorialnumber == 2) {
			lung.SetActive(false);
			lungMaster.SetActive (false);
			GameManager.GetComponent<BreathingSphere>().enabled = false;
			lunghealthtutorial.SetActive(true);
			ResumeTime();
			Timer = Timer - Time.deltaTime;
			UIBar.GetComponent<Scrollbar>().size = currentcolor;
			ColorBlock cb = UIBar.GetComponent<Scrollbar>().colors;
			// Example: currentcolor 0.5 blends red (1,0,0) and cyan (0,1,1) into grey
			// (0.5,0.5,0.5), 0.2 gives a reddish (0.8,0.2,0.2), and 1 gives cyan.
			cb.normalColor = Color.Lerp(Color.red, Color.cyan, currentcolor);
			UIBar.GetComponent<Scrollbar>().colors = cb;
			HealthColorCounter.GetComponent<Renderer>().material.color = Color.Lerp(Color.red, Color.cyan, currentcolor);
			
			if (clicked >= 4) {
				clicked =4;
			}
			if (Input.GetMouseButtonDown(0)){
				clicked+=1;
			}
			// The fourth click ends stage 2.
			if (clicked == 4) { 
				GameObject.Find("GameManager").GetComponent<FadeTransition>().fadenow = true;	
				StartCoroutine (NextTutorial (1f));
				onetimetutorialnext = false;
			}

			if (clicked == 3){
				instructions.text = "RED means I am sick.";
				anim.SetFloat("health", 10);
				
				
				currentcolor = 0.2f;
			}
			if (clicked == 2){
				instructions.text = "GREY means I need oxygen.";
				anim.SetFloat("health", 50);

				currentcolor = 0.5f;
			}
			if (clicked == 1){
				instructions.text = "BLUE means I am healthy.";
				anim.SetFloat("health", 100);

				currentcolor = 1f;
			}
			if (clicked == 0){
				instructions.text = "The colored circle is my health.";
				currentcolor = 1f;
			}

		}
		if (tutorialnumber == 3) {
			
			
			if (Input.GetMouseButtonDown(0)){
				clicked2+=1;
				
				if (clicked2 >= 3) {
					clicked2=3;
				}
			}

			if (clicked2== 0)
			{
				currentcolor = 0.2f;
				ColorBlock cb2 = UIBar.GetComponent<Scrollbar>().colors;
				cb2.normalColor = Color.red;
				UIBar.GetComponent<Scrollbar>().colors = cb2;
				HealthColorCounter.GetComponent<Renderer>().material.color = Color.Lerp(Color.red, Color.cyan, currentcolor);
				healthicon[1].SetActive(true);
				// Health starts low at 20 here, and the floor below keeps it at 10 or above, so it
				// can fall but never reaches zero.
				GameManager.GetComponent<BreathingSphere>().health = 20f;
				instructions.text = "My health will decrease over time...";
				lung.SetActive(true);
				lungMaster.SetActive (true);
				lunghealthtutorial.SetActive(true);
				ResumeTime();
				lung.gameObject.transform.localScale = new Vector3(2f, 1f, 2f);
				GameManager.GetComponent<BreathingSphere>().enabled = false;
				
			}
			if (clicked2== 1){
				instructions.text = "This is Oxygen, inhale it to restore my health.";
				Spawner1.SetActive(true);
			}
			if (clicked2== 2){
				
				instructions.text = "[Click and HOLD] to Inhale";
				Spawner1.SetActive(true);
			}
			if (clicked2== 3){
				healthicon[1].SetActive(false);
				lunghealthtutorial.SetActive(false);
				if (lung.gameObject.transform.localScale.x <= 2f) {
					done = false;
					GameManager.GetComponent<BreathingSphere>().enabled = true;
					// After three tries the prompt is cleared while the lung rests at the bottom.
					if(Timestried2 > 2)
					{	
						instructions.text = string.Empty;
					
						
					}
					
					else{
						instructions.text = "[Click and HOLD] to Inhale";
						
						
					}
				}
				// Stage 3 advances on the way down, once the scale falls to 3 or less after a full
				// breath with three tries made.
				if (done) {
					if (lung.gameObject.transform.localScale.x <= 3f) {
						instructions.text = "[Click and HOLD] to Inhale";
						onetime2 = false;
						if(Timestried2 > 2)
					{	GameManager.GetComponent<BreathingSphere>().enabled = false;
						lung.gameObject.transform.localScale = new Vector3(2f, 1f, 2f);
						instructions.text = string.Empty;
						GameObject.Find("GameManager").GetComponent<FadeTransition>().fadenow = true;	
						StartCoroutine (NextTutorial (1f));
						onetimetutorialnext = false;

						}
					}
				}
				if (lung.gameObject.transform.localScale.x >= 7.8f){
					lung.gameObject.transform.localScale = new Vector3(7.8f, 1f,7.8f);
					// Here done is set on reaching full size even without the button held.
					done = true;
					if (Input.GetMouseButton(0)) {
						instructions.text = "Release to Exhale";
						if(!onetime2)
						{
							Timestried2+=1;
							onetime2 = true;
						
						}
					}

					FreezeTime();
					
				}
				
				else {
					
					ResumeTime();
				}
			
			}
			
			// Health is floored at 10 in stages 3 to 6.
			if (GameManager.GetComponent<BreathingSphere>().health < 10) {
				GameManager.GetComponent<BreathingSphere>().health = 10f;
			}

		
		
		}
		
		
		if (tutorialnumber == 4) {
			lung.SetActive(true);
				lunghealthtutorial.SetActive(false);
			Timer3 = Timer3 - Time.deltaTime;
			if (Input.GetMouseButtonDown(0)){
				clicked3+=1;
				if (clicked3 >= 3) {
					clicked3=3;
				}
			}
			if (clicked3== 0)
			{
				done = false;
				// Resets the lung to its empty size of 2 for as long as the intro steps are
				// showing.
				lung.gameObject.transform.localScale = new Vector3(2f, 1f, 2f);
				instructions.text = "This is Air Pollution...";
				Spawner1.SetActive(false);
				Spawner2.SetActive(true);
				GameManager.GetComponent<BreathingSphere>().enabled = false;
			
			}
			if (clicked3== 1){
				instructions.text = "Exhale to push them away.";
			}
			if (clicked3== 2){
				
				instructions.text = "[Click and HOLD] to Inhale";
				
			}

			if (clicked3== 3){
				ResumeTime();
				GameManager.GetComponent<BreathingSphere>().enabled = true;
				if (lung.gameObject.transform.localScale.x <= 2f) {
					lung.gameObject.transform.localScale = new Vector3(2f, 1f, 2f);
					done = false;
					onetime3 = false;
					if(Timestried3 > 2)
					{
						GameManager.GetComponent<BreathingSphere>().enabled = false;
						instructions.text = string.Empty;
						GameObject.Find("GameManager").GetComponent<FadeTransition>().fadenow = true;	
						StartCoroutine (NextTutorial (1f));
						onetimetutorialnext = false;
					}
					else if (!done){
						instructions.text = "[Click and HOLD] to Inhale";
						
					}
				}
				if (done) {
					// While exhaling, a scale under 3.8 (just below the cap of 4) shows the prompt
					// to empty the lung.
					if (lung.gameObject.transform.localScale.x < 3.8f) {
						
						instructions.text = "EXHALE ALL THE WAY";
					}
					else if (!done){
						instructions.text = "[Click and HOLD] to Inhale";
						
					}
				}
				// Stage 4 caps the inhale at a scale of 4 instead of 7.8, and silences the
				// breath-in sound at the cap.
				if (lung.gameObject.transform.localScale.x >= 4f){
					lung.gameObject.transform.localScale = new Vector3(4f,1f,4f);
					breathinSFX.GetComponent<AudioSource> ().volume = 0f;		
					
					if (Input.GetMouseButton(0)) {
						instructions.text = "Release to Exhale";
						if(!onetime3)
						{
							Timestried3+=1;
							onetime3 = true;
							done = true;
						}
						// Unlike the earlier stages, time is frozen here only while the button is
						// held at the cap.
						FreezeTime();
					}
				}
			}
			if (GameManager.GetComponent<BreathingSphere>().health < 10) {
				GameManager.GetComponent<BreathingSphere>().health = 10f;
			}

		}
		if (tutorialnumber == 5) {
			lung.SetActive(true);
				lunghealthtutorial.SetActive(false);
			if (Input.GetMouseButtonDown(0)){
				clicked4+=1;
				if (clicked4 >= 4) {
					clicked4=4;
				}
			}
			if (clicked4== 0)
			{
				instructions.text = "Pollution will get stuck to my lungs...";
				// Adds 100 health on every frame this first step shows.
				GameManager.GetComponent<BreathingSphere>().health +=100;
				Spawner1.SetActive(false);
				Spawner2.SetActive(false);
				Spawner3.SetActive(true);
				GameManager.GetComponent<BreathingSphere>().enabled = false;
			
			}
			if (clicked4== 1){
				instructions.text = "Making it harder to breathe.";
			}
			if (clicked4== 2){
				
				instructions.text = "Time your breathing. It's all about finding balance.";
				// Step 2 hides the pollution spawner and the lungs before the last hint.
				Spawner3.SetActive(false);
				lungMaster.SetActive (false);
			}
			
			if (clicked4== 3){
				instructions.text = "Oxygen is LIGHTER and FASTER than pollution.";
			}
			if (clicked4== 4){
				GameObject.Find("GameManager").GetComponent<FadeTransition>().fadenow = true;	
				StartCoroutine (NextTutorial (1f));
				onetimetutorialnext = false;
			}

			
			
			
			// Keeps health at 10 or above in stage 5.
			if (GameManager.GetComponent<BreathingSphere>().health < 10) {
				GameManager.GetComponent<BreathingSphere>().health = 10f;
			}
		}
		if (tutorialnumber == 6) {
			
			
			if (Input.GetMouseButtonDown(0)){
				clicked5+=1;
				if (clicked5 >= 3) {
				
					clicked5=3;
				}
			}
			// Reaching x = 10 ends the tutorial; onetime4 starts Logic once, which loads
			// CoughTutorial after the fade.
			if (icon.transform.localPosition.x >= 10f) {
				instructions.text = string.Empty;
				icon.transform.localPosition = new Vector3(10f,0f,0f);
				// Activates the bell sound object once the walk reaches school.
				bellSFX.SetActive(true);
				if(!onetime4)
				{
					StartCoroutine (Logic (0f));
					onetime4 = true;
				}
			}

			if (clicked5== 0)
			{
				instructions.text = "The top left shows my walk to school.";
				Distancemeter.SetActive (true);
			}
			if (clicked5== 1){
				instructions.text = "The lower my health, the slower I'll walk.";
			}
			if (clicked5== 2){
				
				instructions.text = "The day will end when I arrive at school.";
				Timer4 = Timer4 - Time.deltaTime;
				// The icon moves 1.5 units per second, so going from x 0 to 10 would take about
				// 6.7 seconds of unfrozen time.
				icon.transform.Translate(Vector3.right * 1.5f * Time.deltaTime);		
			}

			if (clicked5== 3){
				// Clicking past the walk snaps the icon to 10, so the arrival check ends the
				// tutorial.
				icon.transform.localPosition = new Vector3(10f,0f,0f);
				instructions.text = string.Empty;
			}
			if (GameManager.GetComponent<BreathingSphere>().health < 10) {
				GameManager.GetComponent<BreathingSphere>().health = 10f;
			}
		}

	
	}
	/// <summary>
	/// Waits in scaled time, so it does not resume while FreezeTime holds timeScale at 0. It
	/// advances the stage at most once per reset of the flag.
	/// </summary>
	IEnumerator NextTutorial(float sec) {
		yield return new WaitForSeconds (sec);
		if (!onetimetutorialnext) {
						
			tutorialnumber++;
			onetimetutorialnext = true;
		}
	}
	/// <summary>
	/// Waits the given delay, then the fade length that BeginFade returns, then one more second
	/// before loading the next scene.
	/// </summary>
	IEnumerator Logic(float sec) {
		yield return new WaitForSeconds (sec);
		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("CoughTutorial");
		
		
	}
	
	/// <summary>
	/// A timeScale of 0 also halts Time.deltaTime and scaled waits. ResumeTime sets it back to 1.
	/// </summary>
	void FreezeTime()
	{
		Time.timeScale = 0;
	}
	void ResumeTime()
	{
		Time.timeScale = 1;
	}
}
