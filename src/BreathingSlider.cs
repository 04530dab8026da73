/*
 * Grows breath by 1% per frame while space is held and shrinks it by the same factor otherwise,
 * keeping it within 1 to 100.
 */
using UnityEngine;
using UnityEngine.UI;


public class BreathingSlider : MonoBehaviour {

	public bool hasStarted;
	public Text breathCounter;
	public GameObject BreathSlider;

	public float breath = 50f;

	// Use this for initialization
	void Start () {
	
		breath = 50f;
	}
	
	// Update is called once per frame
	void Update () {

			if ( Input.GetKey("space")){

			print ("hello");
				// From 50, one held frame gives 50.5.
				breath = breath * 1.01f;
			}

		else{
				
				breath = breath/1.01f;

		}
			if( breath < 1f){
				
				breath = 1f;
			}

			if(breath > 100f){
				
				breath = 100f;
			}

	}
}
