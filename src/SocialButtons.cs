using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button handlers that open share pages in the system browser.
/// </summary>
public class SocialButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {

		}
	
	// Update is called once per frame
	void Update () {
		
	}
	//Opens a share page in the browser
	public void Facebook(){
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=http://share.example/game");

	}
	public void Twitter(){

		// Text uses + for spaces as required in the query string.
		Application.OpenURL("https://twitter.com/intent/tweet?text=Hazy+Days:+A+Breathing+Simulator+set+in+China&button_hashtag=airpollution&url=http://share.example/game");		
		
	}

}
