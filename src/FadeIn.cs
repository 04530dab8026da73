using UnityEngine;

public class FadeIn : MonoBehaviour {
	
	
	public Texture2D fadeOutTexture;	
	public float fadeSpeed = 0.8f;	
	private int drawDepth = -1000;	
	private float alpha = 1.0f;		
	private int fadeDir = -1;		

	void OnGUI()	{		
		alpha += fadeDir * fadeSpeed * Time.deltaTime;		
		
		alpha = Mathf.Clamp01(alpha);	
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);		
		
		GUI.depth = drawDepth;						
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);	
	}
	
	public float BeginFade(int direction)	{		
		fadeDir = direction;		
		// The value returned is the fade speed, not a duration; callers wait this many seconds,
		// which equals a full fade only when fadeSpeed is 1.
		return (fadeSpeed);	
	}
	
	void OnLevelWasLoaded()
	{
		BeginFade(-1);
		// This resets a timeScale of 0 left over from the CoughTutorial freeze.
		Time.timeScale = 1;
	}
}
