using UnityEngine;
using System.Collections;

/// <summary>
/// Hides its object three seconds after enabling.
/// </summary>
public class particleturnoff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A new coroutine starts every frame; the first to finish deactivates the object, which
		// stops the rest.
		StartCoroutine(TurnOff(3f));
	}

	IEnumerator TurnOff(float sec) {
		yield return new WaitForSeconds(sec); 
		gameObject.SetActive(false);
	}
}
