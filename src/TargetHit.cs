using UnityEngine;

/// <summary>
/// Sits on the cough target and reports the pointer entering it: a hit for Phlem, or the stop of
/// the cough tutorial's pointer while Phlem is still off.
/// </summary>
public class TargetHit : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		GameObject gameManager = GameObject.Find ("GameManager");
		// Phlem and CoughTutorial set the colour back to cyan for the next try.
		GetComponent<Renderer> ().material.color = Color.yellow;

		if (gameManager.GetComponent<Phlem> ().enabled) {
			gameManager.GetComponent<Phlem> ().OverloadOn ();
		} else {
			gameManager.GetComponent<CoughTutorial> ().StopPoint ();
		}
	}
}
