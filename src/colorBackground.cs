/*
 * Paints its renderer with lerpedColor each frame. Once step1 is set, the three flags latch on in
 * one frame, and after a second the colour ends on magenta.
 */
using UnityEngine;

public class colorBackground : MonoBehaviour {

	public bool step1, step2, step3;
		public Color lerpedColor = Color.green;
		

	
	// Update is called once per frame
	void Update () {
		GetComponent<Renderer> ().material.color = lerpedColor;
		if (step1) {
			lerpedColor = Color.Lerp(Color.green, Color.yellow, Time.time);
			step2 = true;	
				}
		if (step1 && step2) {
			lerpedColor = Color.Lerp(Color.blue, Color.magenta, Time.time);
			step3 = true;	
				}
		if (step1 && step2 && step3) {
			lerpedColor = Color.Lerp(Color.blue, Color.magenta, Time.time);
		}
	}
}
