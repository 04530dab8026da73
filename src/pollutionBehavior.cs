using UnityEngine;

/// <summary>
/// Pollution particle; stronger pull than oxygen (245 vs 50) and some drag.
/// </summary>
public class pollutionBehavior : MonoBehaviour {
	public GameObject gameManager;
	public GameObject target;
	public GameObject lungObject;
	public GameObject prefab;
	public GameObject keeper;
	
	float speedinhale = 245f;
	float speedexhale = -270f;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		target = GameObject.Find ("TargetPoint");
		lungObject = GameObject.Find ("Lungs");
		keeper = GameObject.Find ("Keeper(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
		//particle drag
		GetComponent<Rigidbody2D> ().drag = 0.3f;

		//variable of which the particles follow the core inhale and business
		if (gameManager.gameObject.GetComponent<BreathingSphere>().Expand) {
			GetComponent<Rigidbody2D> ().AddForce ((target.transform.position - transform.position) * speedinhale * Time.smoothDeltaTime);
				}
		//variable of which the particles follow the core exhale and business

		if (!gameManager.gameObject.GetComponent<BreathingSphere>().Expand && !gameManager.gameObject.GetComponent<BreathingSphere>().finishedBlowing) {
			GetComponent<Rigidbody2D> ().drag = 0.3f;
			GetComponent<Rigidbody2D> ().AddForce ((target.transform.position - transform.position) * speedexhale * Time.smoothDeltaTime);
				}
	}

	//if the particle overlaps with the trigger, then instantiate object
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "lungs") {
			GameObject clone = Instantiate(prefab, transform.position, transform.rotation);
			// Stuck pollution is parented to the Keeper so it persists with it across scenes.
			clone.transform.parent = keeper.transform;
			Destroy(gameObject);
			
		}
		//destroys particle
		if (other.gameObject.tag == "destroy") {
			Destroy(gameObject);
			
		}
	}

	//If the particle collides with stuck pollution, instantiate object
	
	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "pollute") {

			GameObject clone = Instantiate(prefab, transform.position, transform.rotation);
			// Sticking to existing pollution lets clumps grow on the lung.
			clone.transform.parent = other.transform;
			Destroy(gameObject);

		}
	}
	
}
