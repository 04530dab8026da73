/*
 * Draws a full-screen overlay that starts opaque and clears at 2 per second. Setting fadenow turns
 * it back toward opaque, and one second later Logic clears it again and resets fadenow.
 */
using UnityEngine;
using System.Collections;

public class FadeTransition : MonoBehaviour {
	
	
	public Texture2D fadeOutTexture;	
	public bool fadenow;
	/// <summary>
	/// At fadeSpeed 2 a full fade takes 0.5 seconds.
	/// </summary>
	private float fadeSpeed = 2f;	
	private int drawDepth = -1000;	
	private float alpha = 1.0f;		
	private int fadeDir = -1;		


	void Update(){
		if (fadenow == true) {


						BeginFade (1);

						StartCoroutine (Logic (1f));
				}
	}
	void OnGUI()	{		
		alpha += fadeDir * fadeSpeed * Time.deltaTime;		
		
		alpha = Mathf.Clamp01(alpha);	
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);		
		
		GUI.depth = drawDepth;						
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);	
	}
	
	public float BeginFade(int direction)	{		
		fadeDir = direction;		
		return (fadeSpeed);	
	}

	IEnumerator Logic(float sec)
	{
		yield return new WaitForSeconds (sec);

		BeginFade(-1);		
		fadenow = false;
	}


}
