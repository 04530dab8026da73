/*
 * Plays the win sequence as timed steps in one coroutine. It shows Scene2 for 10 s, then Scene1
 * with its "Scene3" clip for 9 s, then Scene3 for 10 s. Finally it fades the screen and loads
 * WinTitles 3 s later.
 */
using UnityEngine;
using System.Collections;

public class Winanimation : MonoBehaviour {
	public GameObject Scene1;
	public GameObject Scene2;
	public GameObject Scene3;

	void Start () {
		Scene1.SetActive (false);
		Scene2.SetActive (true);
		Scene3.SetActive (false);
		StartCoroutine (Logic (0));
	}

	void Update () {
	
	}

	IEnumerator Logic(float sec){
		yield return new WaitForSeconds (sec);

		Scene1.SetActive (false);
		Scene2.SetActive (true);

		yield return new WaitForSeconds (10);
		Scene1.SetActive (true);
		Scene1.GetComponent<Animation> ().Play ("Scene3");
		Scene2.SetActive (false);

		yield return new WaitForSeconds (9);
		Scene1.SetActive (false);
		Scene2.SetActive (false);
		Scene3.SetActive (true);

		yield return new WaitForSeconds (10);
		GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		yield return new WaitForSeconds (3);
		Application.LoadLevel ("WinTitles");
	}
}
