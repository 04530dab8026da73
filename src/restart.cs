/*
 * Fades and loads EndTitles, either at once on a click or after five seconds. EndGame waits its
 * delay, then the fade duration that BeginFade returns, then one more second.
 */
using UnityEngine;
using System.Collections;

public class restart : MonoBehaviour {
	
	// Use this for initialization
		void Start () {
		
	}
		
		// Update is called once per frame
		void Update () {

		if (Input.GetMouseButtonDown (0)) {
						StartCoroutine (EndGame (0f));
				}
		StartCoroutine (EndGame (5f));
	}
	IEnumerator EndGame(float sec) {
		yield return new WaitForSeconds (sec);
		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("EndTitles");
		
		
	}
}
