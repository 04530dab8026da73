/*
 * Runs one day of the week. Start takes a day off the saved "VacationDays" count. Update then maps
 * the count to a weekday label and a weather state from 0 to 2, saves that state as
 * "CurrentWeather" and shows the matching smog overlay. After a click, or after the five-second
 * wait started from Update, Startlevel fades out and loads "breathe".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeatherControl : MonoBehaviour {
	
public Text instructions;
public int weatherstate;
	public GameObject smog2;
	public GameObject smog3;
	public int day;
public int lastweatherstate = 5;

	void  Start () {	
					lastweatherstate = PlayerPrefs.GetInt("lastweather");
					// The day is taken off on each load of this scene, so a count of 6 becomes 5
					// and shows Monday.
					PlayerPrefs.SetInt("VacationDays",PlayerPrefs.GetInt("VacationDays")-1);
					day =PlayerPrefs.GetInt("VacationDays");
	
		}

void  Update (){


if((PlayerPrefs.GetInt("VacationDays"))==5)
					{
					weatherstate = 0;
					instructions.text ="Monday";
					PlayerPrefs.SetInt("CurrentWeather",weatherstate);
					}
					
					if((PlayerPrefs.GetInt("VacationDays"))==4)
					{
					weatherstate = 0;
					instructions.text ="Tuesday";
					PlayerPrefs.SetInt("CurrentWeather",weatherstate);
					}
					
					if((PlayerPrefs.GetInt("VacationDays"))==3)
					{
					weatherstate = 1;
					instructions.text ="Wednesday";
					PlayerPrefs.SetInt("CurrentWeather",weatherstate);
					}
					
					if((PlayerPrefs.GetInt("VacationDays"))==2)
					{
					weatherstate = 2;
					instructions.text ="Thursday";
					PlayerPrefs.SetInt("CurrentWeather",weatherstate);
					}
					
					if((PlayerPrefs.GetInt("VacationDays"))==1)
					{
					weatherstate = 1;
					instructions.text ="Friday";
					PlayerPrefs.SetInt("CurrentWeather",weatherstate);
					}
					
					// Any count at or below zero shows Saturday and is saved back as 0.
					// vacationCounter then sends a click on to WinScreen.
					if((PlayerPrefs.GetInt("VacationDays"))<=0)
					{
					weatherstate = 2;
					instructions.text ="Saturday";
					PlayerPrefs.SetInt("CurrentWeather",weatherstate);
					PlayerPrefs.SetInt("VacationDays",0);
					}
	if (Input.GetMouseButtonDown (0)){
			StartCoroutine (Startlevel (0)); }

	// State 0 hides both overlays, 1 shows only smog2 and 2 shows only smog3.
	if(weatherstate == 0){	
						smog3.SetActive(false);		
smog2.SetActive(false);}


if (weatherstate ==1){
smog2.SetActive (true);
smog3.SetActive(false);}

if(weatherstate ==2){
smog3.SetActive(true);
smog2.SetActive(false);}
	StartCoroutine (Startlevel(5));
}
   	
	/// <summary>
	/// The ambient audio fade and the screen fade start together. The wait for the fade length
	/// returned by BeginFade keeps the load until the screen is dark.
	/// </summary>
	IEnumerator Startlevel(float sec){
		yield return new WaitForSeconds (sec);
   		GameObject.Find ("AmbientSFX").GetComponent<AudioFade >().fadeoutAudio = true;		
		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);		
		yield return new WaitForSeconds (fadeTime);   		
		Application.LoadLevel ("breathe");
	}

}
