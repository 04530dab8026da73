/*
 * Bounces icon left and right between local x of -3 and 3 until space is pressed, which freezes
 * it; nothing here clears freeze.
 */
using UnityEngine;

public class Cough : MonoBehaviour {

	public GameObject icon;
	public float speed;

	private bool goright;

	public bool freeze;

	void Start () {

		icon.transform.localPosition = new Vector3 (-3, -6, 0); 


	}
	
	// Update is called once per frame
	void Update () {

	if (freeze == false) {

			if(goright == true) {
				
				icon.transform.Translate(Vector3.right *  speed * Time.deltaTime);
			}
			
			else {
				icon.transform.Translate(-Vector3.right *  speed * Time.deltaTime);
				
				
			}
			
			
			// goright starts false, so the icon first moves left from -3, passes below it and then
			// turns.
			if (icon.transform.localPosition.x > 3) {
		
				goright= false;
				
			}
			
			else if (icon.transform.localPosition.x < -3) {
				
				
				goright = true;
				
				
			}
		}

		if ( Input.GetKeyDown("space")){

			freeze = true;
		}


	}
}
