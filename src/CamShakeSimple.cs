/*
 * On each left-click, jitters mainCamera every 0.01 seconds for 0.3 seconds, then snaps it back to
 * (0, 0, -6).
 */
using UnityEngine;
using UnityEngine.UI;

public class CamShakeSimple : MonoBehaviour {
	
	private Vector3 originalCameraPosition;
	public float shakeAmt;
	public Camera mainCamera;
	
	void Update(){
		
		originalCameraPosition = new Vector3(0,0,-6);
		
		if (Input.GetMouseButtonDown (0)){
			shakeAmt = .25f; 
			InvokeRepeating("CameraShake", 0, .01f);
			Invoke("StopShaking", 0.3f);
		}
	}
	
	void CameraShake(){
		
		if(shakeAmt>0) 
		{
			// With shakeAmt 0.25 the offset spans -0.25 to 0.275, and the same amount is added to
			// x and y.
			float quakeAmt = Random.value*shakeAmt*2.1f - shakeAmt;
			Vector3 pp = mainCamera.transform.position;
			pp.x+=quakeAmt;
			pp.y+=quakeAmt;
			mainCamera.transform.position = pp;
		}
	}
	
	void StopShaking(){
		CancelInvoke("CameraShake");
		mainCamera.transform.position = originalCameraPosition;
	}
}
