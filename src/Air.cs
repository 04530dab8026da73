using UnityEngine;

public class Air : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// X and Z shrink by about 0.1% each frame, so the rate depends on frame rate, not time.
		transform.localScale = new Vector3(transform.localScale.x/1.001f,1,transform.localScale.z/1.001f) ;
	
	}
}
