using UnityEngine;

public class GirlHealth : MonoBehaviour {

	private Animator anim;
	public float health;

	public GameObject girl;
	// Use this for initialization
	void Start () {

		// This reads the health saved by the previous scene, which is 0 if none was saved.
		health = PlayerPrefs.GetFloat ("healthcounter");
		anim = girl.GetComponent<Animator>();


	}
	
	// Update is called once per frame
	void Update () {

		anim.SetFloat ("health", health);


	}
}
