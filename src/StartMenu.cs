using UnityEngine;

public class StartMenu : MonoBehaviour {

	public int days = 6;
	// Use this for initialization
	void Start () {
		// Every visit to the start menu resets the day counter and full health for a new run.
		PlayerPrefs.SetInt ("VacationDays", days);
		PlayerPrefs.SetFloat ("healthcounter", 100);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadLevel1(){
		Application.LoadLevel ("StartTitles");
		
	}

	public void LoadLevelTutorial(){
		Application.LoadLevel ("breatheTutorial");
		
	}
	
	public void Quit(){
		Application.Quit ();
		
	}
}
