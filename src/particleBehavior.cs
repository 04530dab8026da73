using UnityEngine;

/// <summary>
/// Oxygen particle pulled toward TargetPoint on inhale and pushed away on exhale.
/// </summary>
public class particleBehavior : MonoBehaviour {
	public GameObject gameManager;
	public GameObject target;
	public GameObject prefab;
	
	float speedinhale = 50f;
	float speedexhale = -50f;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		target = GameObject.Find ("TargetPoint");
	}
	
	// Update is called once per frame
	void Update () {
		//particle drag
		GetComponent<Rigidbody2D> ().drag = 0f;

		//variable of which the particles follow the core inhale and business
		if (gameManager.gameObject.GetComponent<BreathingSphere>().Expand) {
			// Force grows with distance from the target, so far particles are pulled harder.
			GetComponent<Rigidbody2D> ().AddForce ((target.transform.position - transform.position) * speedinhale * Time.smoothDeltaTime);
				}
		//variable of which the particles follow the core exhale and business

		if (!gameManager.gameObject.GetComponent<BreathingSphere>().Expand && !gameManager.gameObject.GetComponent<BreathingSphere>().finishedBlowing) {
			// Higher drag while exhaling makes oxygen settle instead of flying off.
			GetComponent<Rigidbody2D> ().drag = 2f;
			// Negative speed turns the same vector into a push away; stops once finishedBlowing is
			// set.
			GetComponent<Rigidbody2D> ().AddForce ((target.transform.position - transform.position) * speedexhale * Time.smoothDeltaTime);
				}
	}

	//if the particle overlaps with the trigger, then add health!
		void OnTriggerEnter2D(Collider2D other){
				if (other.gameObject.tag == "core") {
			Instantiate(prefab, transform.position, transform.rotation);
			// Touching the core spawns the effect prefab and gives health, then removes the
			// particle.
			gameManager.gameObject.GetComponent<BreathingSphere>().addHealth();
						Destroy(gameObject);
				}
				//Destroys particle
				if (other.gameObject.tag == "destroy") {
			Destroy(gameObject);

				}

	}
	
	}
