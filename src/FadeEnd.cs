/*
 * Darkens the left 40% of the screen as health falls below 50; the texture's alpha is recomputed
 * from health each frame.
 */
using UnityEngine;
using System.Collections;

public class FadeEnd : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float alpha;
	public GameObject gameManager;

	
	public float fadeSpeed = 0.8f;
	private int drawDepth = -1000;

	void Update () {
	
		// Health 25 gives alpha 0.5 and health 0 gives 1; at 50 or above the result is zero or
		// less and is clamped to 0.
		alpha = 1 - (gameManager.gameObject.GetComponent<BreathingSphere> ().health / 50);
	}

	private int fadeDir = 1;
	void OnGUI ()
	{
		
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		
		alpha = Mathf.Clamp01 (alpha);
		
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
		GUI.depth = drawDepth;
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width / 2.5f, Screen.height), fadeOutTexture);
		
		
	}



	IEnumerator Logic(float sec)
	{
		yield return new WaitForSeconds (sec);

		float fadeTime = GameObject.Find ("GameManager").GetComponent<FadeIn>().BeginFade (1);
		
		yield return new WaitForSeconds(fadeTime);
		
		Application.LoadLevel ("CoughTutorial");
	}
}
