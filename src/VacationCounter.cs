/*
 * Draws the vacation calendar from the saved "VacationDays" count and leaves the scene on a click.
 * Every frame, Update reads the count and, for values 6 down to 1, moves the icon onto one of the
 * xmarks slots, shows the marks before that slot, hides the rest and sets a message. At 0 the icon
 * moves onto the star. A left click turns on the click sound and light objects and starts
 * Startlevel, which darkens the screen and loads the next scene. The count is only cleared here,
 * not lowered; WeatherControl takes a day off when its scene starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class vacationCounter : MonoBehaviour {

	public Text Counter;
	public GameObject star;
	public GameObject[] xmarks;
	public GameObject icon;
	public GameObject ClickSFX;
	public GameObject Lightswitch;

	public GameObject Black;
	public GameObject Cloud;

	
	/// <summary>
	/// The click sound object starts hidden so that a click can enable it. A stored count of zero
	/// or below, including a missing key (which GetInt reads as 0), is saved back as 0.
	/// </summary>
	void  Start () {
		ClickSFX.SetActive (false);
		PlayerPrefs.GetInt("VacationDays");


		if((PlayerPrefs.GetInt("VacationDays"))<=0){
			PlayerPrefs.SetInt("VacationDays",0);
		}
		}


	void  Update (){

		if (Input.GetMouseButtonDown (0)){
			ClickSFX.SetActive (true);
			Lightswitch.SetActive (true);
			StartCoroutine (Startlevel(0)); }

//unmarketd days
				if((PlayerPrefs.GetInt("VacationDays"))==6)
					{
					// At 6 days the icon sits on the first slot and the loop hides every mark,
					// since no day is crossed off yet.
					icon.transform.position = xmarks[0].transform.position;
					Counter.text = "Time for bed!\nOnly "+ PlayerPrefs.GetInt("VacationDays")+ " Days left";
					for(int d = 0; d < xmarks.Length; d ++)
							{	
								xmarks[d].SetActive (false);

							}
				}
			
			// Each branch for a count v from 5 to 1 puts the icon on xmarks[6 - v], shows every
			// earlier mark and hides the marks from that index on. For example, at 5, xmarks[0]
			// shows and xmarks[1] onward hide. The marks only change if the loop runs, so xmarks
			// must be longer than the start index.
			if((PlayerPrefs.GetInt("VacationDays"))==5)
					{
					icon.transform.position = xmarks[1].transform.position;
					Counter.text ="Time for bed!\nOnly "+ PlayerPrefs.GetInt("VacationDays")+ " Days left";
					for(int d = 1; d < xmarks.Length; d ++)
							{	
								xmarks[0].SetActive (true);
									xmarks[d].SetActive (false);

							}
				}
			
				if((PlayerPrefs.GetInt("VacationDays"))==4)
					{
				 	Counter.text = "Goodnight Monkey!\nOnly "+ PlayerPrefs.GetInt("VacationDays")+ " Days left";
						icon.transform.position = xmarks[2].transform.position;
						for(int d = 2; d < xmarks.Length; d ++)
							{	
								xmarks[0].SetActive (true);
								xmarks[1].SetActive (true);
								xmarks[d].SetActive (false);

							}
				}
			
		if((PlayerPrefs.GetInt("VacationDays"))==3)
					{
				 Counter.text = "Brrr... so cold!\nOnly "+ PlayerPrefs.GetInt("VacationDays")+ " Days left";
					icon.transform.position = xmarks[3].transform.position;
						for(int d = 3; d < xmarks.Length; d ++)
							{	
								xmarks[0].SetActive (true);
								xmarks[1].SetActive (true);
								xmarks[2].SetActive (true);
								xmarks[d].SetActive (false);


							}
				}
				if((PlayerPrefs.GetInt("VacationDays"))==2)
					{
						icon.transform.position = xmarks[4].transform.position;
					Counter.text = "Wishing for luck!\nOnly "+ PlayerPrefs.GetInt("VacationDays")+ " Days left";
						for(int d = 4; d < xmarks.Length; d ++)
							{	
								xmarks[0].SetActive (true);
								xmarks[1].SetActive (true);
								xmarks[2].SetActive (true);
							 xmarks[3].SetActive (true);
								xmarks[d].SetActive (false);

							
							}
				}
			if((PlayerPrefs.GetInt("VacationDays"))==1)
					{
					Counter.text = "So close now!\nOnly "+ PlayerPrefs.GetInt("VacationDays")+ " Day left";
					icon.transform.position = xmarks[5].transform.position;
						for(int d = 5; d < xmarks.Length; d ++)
						{	
								xmarks[0].SetActive (true);
								xmarks[1].SetActive (true);
								xmarks[2].SetActive (true);
								xmarks[3].SetActive (true);
						xmarks[4].SetActive (true);
								xmarks[d].SetActive (false);
						
							}
				}

//winscreen days
			if((PlayerPrefs.GetInt("VacationDays"))==0)
					{
						// The marks and the packed-up message are set inside the loop, so they
						// only run when xmarks has at least six entries.
						icon.transform.position = star.transform.position;
							for(int d = 5; d < xmarks.Length; d ++)
							{	
									xmarks[0].SetActive (true);
									xmarks[1].SetActive (true);
									xmarks[2].SetActive (true);
									xmarks[3].SetActive (true);
									xmarks[4].SetActive (true);
									xmarks[5].SetActive (true);

						Counter.text = "All packed up and ready for Grandmas!";
							}
				}
	}


	/// <summary>
	/// The 0.2 s wait comes before the black overlay and the fades. BeginFade returns the fade
	/// length, which is awaited so the scene changes once the screen is dark. A count of 0 loads
	/// WinScreen and any other count loads Skyline. GameObject.Find gives null if "AmbientSFX" or
	/// "GameManager" is missing, which throws here.
	/// </summary>
	IEnumerator Startlevel(float sec)
	{
		yield return new WaitForSeconds (0.2f);
	Black.SetActive (true);
		Cloud.SetActive (false);
   		GameObject.Find ("AmbientSFX").GetComponent<AudioFade >().fadeoutAudio = true;
		
		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		
		yield return new WaitForSeconds (fadeTime);
   		if((PlayerPrefs.GetInt("VacationDays")) == 0){

		Application.LoadLevel ("WinScreen");}
   		else{

		Application.LoadLevel("Skyline");
   		}
	}
}
