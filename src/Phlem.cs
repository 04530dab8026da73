/*
 * Runs a three-try timing round. A pointer spins around rotatePoint, and each click freezes it and
 * enables the icon's collider. OverloadOn, called from outside, counts hits in ishoc and shows the
 * marker and sound for the current try. Tries one and two speed the spin up and start Reset, which
 * re-aims the goal after 1.5 s and hands control back. The third try leaves the spinner frozen, so
 * Startlevel launches the projectile matching the hit count, fades the audio and screen, and loads
 * the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Phlem : MonoBehaviour {

 	public GameObject icon;
	public GameObject rotatePoint;
	public GameObject rotateGoal;
	public int TimesTried = 0;
	private bool goright = false;
	public bool freeze = false;
	public bool overload = false;
	public GameObject target;
	private float speed = 75f;
	public float timefornext;
	public int chance;
	public bool tutorial = false;

	public GameObject projectile;
	public GameObject projectile2;
	public GameObject projectile3;

	private bool canControl = true;

	public GameObject Try1;
	public GameObject Try2;
	public GameObject Try3;

	public GameObject Wrong1;
	public GameObject Wrong2;
	public GameObject Wrong3;
	public int ishoc;
	private Animator anim;
	public GameObject girl;

	private bool onetime = false;
	private bool onetimelevel = false;


	public GameObject lougie1SFX;
	public GameObject lougie2SFX;
	public GameObject lougie3SFX;
	public GameObject spitSFX;
	public GameObject splashSFX;

	/// <summary>
	/// Random.Range(0, 2) on ints yields 0 or 1, which picks the initial spin direction. The goal
	/// angle is random from -360 to 359 degrees, or fixed at 0 in the tutorial.
	/// </summary>
	void Start() {
		anim = girl.GetComponent<Animator>();

		Try1.SetActive (false);
		Try2.SetActive (false);
		Try3.SetActive (false);

		chance = Random.Range (0, 2);
		if (tutorial == false) {
			rotateGoal.gameObject.transform.eulerAngles = new Vector3 (0f, 0f, Random.Range (-360, 360));
		} else {
			rotateGoal.gameObject.transform.eulerAngles = new Vector3 (0f, 0f, 0);
		}
	}
		

	/// <summary>
	/// The TimesTried value at the moment of the call picks which marker and sound play. A call
	/// when TimesTried is 0 or above 3 changes nothing, so ishoc counts only hits on tries 1 to 3.
	/// </summary>
	public void OverloadOn(){
		if (TimesTried == 1) {
			Try1.SetActive (true);
			overload = true;
			anim.SetBool("ishoc", true);
			ishoc++;
			lougie1SFX.SetActive (true);
		}
		
		if (TimesTried == 2) {
			Try2.SetActive (true);
			overload = true;
			anim.SetBool("ishoc", true);
			ishoc++;
			lougie2SFX.SetActive (true);
		}
		
		if (TimesTried == 3) {
			Try3.SetActive (true);
			overload = true;
			anim.SetBool("ishoc", true);
			ishoc++;
			lougie3SFX.SetActive (true);

		}

	}

	// Update is called once per frame
	void Update () {

		// The chance value sets the spin sign here, and Reset also negates speed, so the direction
		// alternates after each of the first two tries.
		if (freeze == false) {
			
			if (chance == 1) {
				rotatePoint.transform.Rotate (Vector3.forward * speed * Time.deltaTime);
			} 
			
			else {
				
				rotatePoint.transform.Rotate (Vector3.forward * -speed * Time.deltaTime);
			}
		}

			 // canControl allows one click per round. It is cleared below and set again only by
			 // Reset, which the third try never starts.
			 if (canControl && Input.GetMouseButtonDown (0)) {

				freeze = true;
				icon.gameObject.GetComponent<Collider2D>().enabled = true;
				TimesTried++;

			if (TimesTried == 1) {
				// Worked example: 75 × 2.75 = 206.25. Reset then negates this to -206.25.
				speed = speed * 2.75f;
				Wrong1.SetActive (true);
				StartCoroutine (Reset (1.5f));
			}

			if (TimesTried == 2) {
				// Worked example: -206.25 × 3 = -618.75, which Reset turns into 618.75, so the
				// second retry spins much faster the other way.
				speed = speed * 3f;
				Wrong2.SetActive (true);
				StartCoroutine (Reset (1.5f));
				onetime = false;
			}


			// No Reset is started here, so the pointer stays frozen and clicks stay disabled for
			// the rest of the scene.
			if (TimesTried == 3) {
					speed = 75f;
					Wrong3.SetActive (true);
			}

			canControl = false;				
			}

		// Startlevel is only reached while no overload is active.
		if (overload == false) {
			if (freeze == true) {
				if (TimesTried == 3 && onetimelevel == false) {
					// This is reached every frame while frozen after the third try; onetimelevel
					// starts Startlevel once.
					StartCoroutine (Startlevel (1f));
					onetimelevel = true;
				}
			}
		}
	}
	


		/// <summary>
		/// Restores play after a miss or hit on tries 1 and 2. It picks a new random goal angle,
		/// reverses the spin by negating speed, and disables the icon collider until the next
		/// click.
		/// </summary>
		IEnumerator Reset(float sec)
		{
			yield return new WaitForSeconds (sec);
			anim.SetBool("ishoc", false);
			overload = false;
			freeze = false;
			canControl = true;
			rotateGoal.gameObject.transform.eulerAngles = new Vector3 (0f, 0f, Random.Range (-360, 360));
			speed = -speed;
			target.gameObject.GetComponent<Renderer> ().material.color = Color.cyan;
			icon.gameObject.GetComponent<Collider2D>().enabled = false;
			anim.SetBool("iscough", false);

		}

		/// <summary>
		/// The projectile is chosen by ishoc, the number of hits. With zero hits nothing is
		/// spawned, but the fade and scene load still run.
		/// </summary>
		IEnumerator Startlevel(float sec)
		{
			yield return new WaitForSeconds (sec);
			anim.SetBool("ishoc", false);
			
			if (onetime == false) {

			if (ishoc == 1) {
					anim.SetBool ("iscough", true);
					spitSFX.SetActive (true);
					Instantiate (projectile, new Vector3 (-101, 1, 0), transform.rotation);
				}
			
			
			if (ishoc == 2) {
					anim.SetBool ("iscough", true);
					spitSFX.SetActive (true);
					Instantiate (projectile2, new Vector3 (-101, 1, 0), transform.rotation);
				}
			
			if (ishoc == 3) {
					anim.SetBool ("iscough", true);
					spitSFX.SetActive (true);
					Instantiate (projectile3, new Vector3 (-101, 1, 0), transform.rotation);
				}
			
			onetime = true;
			}
			

			//screenfade, set amount of time, and then fade screen off and load the next level
			yield return new WaitForSeconds (.5f);
			// Together with the previous line this holds 1.5 s after the spit before fading
			// starts.
			yield return new WaitForSeconds (1);

			GameObject.Find ("AmbientSFX").GetComponent<AudioFade> ().fadeoutAudio = true;
			
			// BeginFade returns the fade's duration, and the scene load waits that long.
			float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn> ().BeginFade (3);
			yield return new WaitForSeconds (fadeTime);
			if (tutorial == false) {
				Application.LoadLevel ("VacationCounter");
			} else {
				Application.LoadLevel ("StartTitles");
			}
	}
}
