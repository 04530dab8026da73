/*
 * Drives a two-stage cough tutorial. In stage one, the first two clicks step the instructions,
 * then rotatePoint spins until StopPoint sets Stopped and freezes time; a click then counts a try,
 * reverses and speeds up the spin, shows that try's marker and sound, and starts Logic, which
 * clears the stop after 1.5 seconds. The third try stops the spin and starts NextTutorial, which
 * plays the cough, spits a projectile, triggers the FadeTransition, then resets the markers and
 * sounds and moves to stage two. Stage two hides the tutorial pointer and turns on Phlem.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoughTutorial : MonoBehaviour {

	public GameObject GameManager;
	public GameObject Pointer;
	public GameObject PointerTutorial;
	public GameObject Target;
	public GameObject rotatePoint;

	public Text instructions;

	public GameObject rotateGoal;

	public int tutorialnumber = 1;


	public bool Stopped; //Bool case for when the object is stopped
	public float speed = 75;// Rate of rotation of the object
	public int Tries = 0; // Number of tries

	private float Timer = 8;

	public GameObject Try1; // What's for #1
	public GameObject Try2; // What's for #2
	public GameObject Try3; // What's fro #3

	private Animator anim;
	public GameObject girl;

	public GameObject lougie1SFX;
	public GameObject lougie2SFX;
	public GameObject lougie3SFX;
	public GameObject spitSFX;

	public GameObject projectile3;

	public bool overloadON;

	public GameObject keepertutorial;
	public GameObject keepertutorialPrefab;
	
	private bool onetimetutorialnext;

	private int clicked;
	private bool onetime;
	void Start () {
		anim = girl.GetComponent<Animator> ();
		Try1.SetActive (false);
		Try2.SetActive (false);
		Try3.SetActive (false);

		rotateGoal.gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
		// Phlem stays off through stage one and is enabled only in stage two.
		GameManager.gameObject.GetComponent<Phlem> ().enabled = false;


	}
	
	// Update is called once per frame
	void Update () {

		if (tutorialnumber == 1) {
						if (Input.GetMouseButtonDown (0)) {
						// clicked is capped at 2, so later clicks leave the spinning stage in
						// place.
						clicked ++;
			
						if (clicked >= 2) {
							clicked = 2;
						}
					}
	
					if (clicked == 0) {
			
						instructions.text = "When there is too much pollution...";
					}

					Timer = Timer - Time.deltaTime;

				if (clicked == 1) {

					instructions.text = "I must cough it out.";

					
				}

					if (clicked == 2) {


						if (Stopped == true) {
				
								if (Tries >= 3) {
									
									instructions.text = string.Empty;	
								}
				
								else if (Tries == 0 || Tries == 1 || Tries == 2) {
									
									instructions.text = "[Click] NOW";
								}

			

								// onetime lets only one click count per stop; Logic clears it.
								if (onetime == false) {
									if (Input.GetMouseButtonDown (0)) {
											
										// Time is restarted before Logic begins, because
										// WaitForSeconds counts scaled time and would not finish
										// while timeScale is zero.
										Time.timeScale = 1;
										Tries++;
											
										speed = -speed;
											
										Target.gameObject.GetComponent<Renderer> ().material.color = Color.cyan;
											
										StartCoroutine (Logic (1.5f));
											
										onetime = true;
									
										if (Tries == 1) {
										
											overloadON = true;
											Try1.SetActive (true);
											anim.SetBool ("ishoc", true);
											lougie1SFX.SetActive (true);
		
											// Speed trace from 75: try one gives -75 then -150,
											// try two gives 150 then 450, and try three reverses
											// to -450 and then sets 0.
											speed = speed * 2;
										}


										if (Tries == 2) {
											overloadON = true;
											Try2.SetActive (true);
											anim.SetBool ("ishoc", true);
											lougie2SFX.SetActive (true);
											speed = speed * 3;
										} else if (Tries == 3) {
											overloadON = true;
										
											Try3.SetActive (true);
											anim.SetBool ("ishoc", true);
											lougie3SFX.SetActive (true);
											speed = 0;
											
		
											// The keeper is removed after one second; NextTutorial
											// later spawns a new one from keepertutorialPrefab.
											Destroy (keepertutorial, 1f);
											StartCoroutine (NextTutorial (1));


											onetimetutorialnext = false;




										}

									}
								}
							



						} else {

								if (Tries >= 3) {
									
									instructions.text = string.Empty;	
								}
								
								else if (Tries == 0 || Tries == 1 || Tries == 2) {
									
									instructions.text = "When the yellow line is in the blue circle...";	
								}
				

								rotatePoint.transform.Rotate (Vector3.forward * speed * Time.deltaTime);
								}
								
						}
					
			} 


		if (tutorialnumber == 2) {
							
							instructions.text = "Try it now";
			PointerTutorial.SetActive(false);
			GameManager.gameObject.GetComponent<Phlem>().enabled = true;		
			
					}
			
	} 

	IEnumerator NextTutorial(float sec){

		yield return new WaitForSeconds (sec);

		anim.SetBool ("ishoc", false);
		anim.SetBool ("iscough", true);

		Instantiate (projectile3, new Vector3 (-101, 1, 0), transform.rotation);

		yield return new WaitForSeconds (.5f);

		spitSFX.SetActive (true);
	
		yield return new WaitForSeconds (1f);

		GameObject.Find ("GameManager").GetComponent<FadeTransition> ().fadenow = true;

		yield return new WaitForSeconds (2f);
		// The flag, cleared at the third try, lets this cleanup and the stage advance run once.
		if(onetimetutorialnext == false){
			
			Instantiate (keepertutorialPrefab, new Vector3 (-1.770678f, 2.224885f, 0), transform.rotation);
			lougie1SFX.SetActive (false);
			lougie2SFX.SetActive (false);
			lougie3SFX.SetActive (false);
			spitSFX.SetActive (false);
			instructions.text = string.Empty;
			Try1.SetActive (false);
			Try2.SetActive (false);
			Try3.SetActive (false);
			anim.SetBool ("iscough", false);
			tutorialnumber++;
			onetimetutorialnext = true;
		}
		
	}
    /// <summary>
    /// Runs 1.5 seconds after each counted click and reopens the spin: clearing Stopped lets
    /// rotatePoint turn again, and clearing onetime lets the next stop take a click.
    /// </summary>
    IEnumerator Logic(float sec)
    {
        yield return new WaitForSeconds(sec);
		Stopped = false;
		overloadON = false;
		onetime = false;
		anim.SetBool ("ishoc", false);
		anim.SetBool ("iscough", false);


    }

	public void StopPoint(){

		Stopped = true;
		Time.timeScale = 0;
	}
}
