/*
 * Moves icon rightward at a pace set by the player's health. Once it passes x of 10, it is pinned
 * there, the bell plays and health is saved, and Startlevel runs once, which stops
 * BreathingSphere, fades out and loads the next scene.
 */
using UnityEngine;
using System.Collections;
public class Distance : MonoBehaviour {

	
	public GameObject gameManager;
	public GameObject icon;
	public float speed;
	public bool PolluteCount;

	public GameObject bellSFX;
	private bool onetime;
	void Start () {

				icon.transform.localPosition = new Vector3 (-1, 0, 0); 

	}
	
	// Update is called once per frame
	void Update () {

			// At health 100 speed is 1.25, so the icon moves 1.25/6 units per second and covers -1
			// to 10 in about 53 seconds; at health 0 it stops.
			speed = (.25f + gameManager.gameObject.GetComponent<BreathingSphere> ().health / 100);
			
			if (gameManager.gameObject.GetComponent<BreathingSphere> ().health <= 0) {
				speed = 0;
			}

			icon.transform.Translate (Vector3.right * ((speed) / 6) * Time.deltaTime);

				// Once past 10 the icon is pinned there; onetime starts Startlevel only once.
				if (icon.transform.localPosition.x > 10) {

			bellSFX.SetActive(true);
						icon.transform.localPosition = new Vector3 (10, 0, 0);

			PlayerPrefs.SetFloat("healthcounter", gameManager.GetComponent<BreathingSphere>().health);
			if (!onetime) {
				StartCoroutine(Startlevel(1));
				onetime = true;
			}
			
						}


	}

	IEnumerator Startlevel(float sec)
	{
		yield return new WaitForSeconds (sec);
		gameManager.gameObject.GetComponent<BreathingSphere>().health = PlayerPrefs.GetFloat("healthcounter");
		// Disabling BreathingSphere stops its health drain during the fade.
		gameManager.GetComponent<BreathingSphere> ().enabled = false;
		GameObject.Find ("AmbientSFX").GetComponent<AudioFade> ().fadeoutAudio = true;

		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		
		yield return new WaitForSeconds(fadeTime);
		
		if(PolluteCount == false) {
			
			Application.LoadLevel("VacationCounter");
			
		}
		
		else if(PolluteCount == true) {
			

			Application.LoadLevel("Cough");
			
		}
		
		
		
	}
}
