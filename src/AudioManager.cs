using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine(Logic (.5f));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Logic(float sec)
	{
		yield return new WaitForSeconds (sec);

		// The object hides itself half a second after Start.
		gameObject.SetActive (false);
	}


}
