/*
 * Toggles a pause menu with the Escape key: showing the menu freezes game time by setting
 * timeScale to zero, and hiding it restores normal speed.
 */
using UnityEngine;


public class MenuButton : MonoBehaviour{
	public GameObject Menu;
	public bool ispaused = false;

	void Start(){
		Menu.gameObject.SetActive (false);
	}

	void LateUpdate () {
		if (Input.GetKeyDown("escape")){
			ispaused = !ispaused;
			if (ispaused == true) {
				Menu.gameObject.SetActive (true);
				Time.timeScale = 0f;
			}

			if (ispaused == false) {
				Time.timeScale = 1f;
				Menu.gameObject.SetActive (false);
			}
		}
	}
}
