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
		// The value returned is how long a full fade takes in this direction; callers wait it.
		return (1 / (fadeSpeed * direction));	
	}
	
	void OnLevelWasLoaded()
	{
		BeginFade(-1);
		// This resets a timeScale of 0 left over from the CoughTutorial freeze.
		Time.timeScale = 1;
	}
}
