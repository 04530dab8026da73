using UnityEngine;

/// <summary>
/// Stuck pollution that may be cleared during coughing; chance is 0 to 4.
/// </summary>
public class pollutionsavedBehavior : MonoBehaviour {
	public GameObject gameManager;
	public Vector3 target;
	float speed = -5f;
	public int chance;
	int maxrandom = 5;

	public bool Randomnumber ;
	int levelloaded;
	float overloadTimer;
	// Use this for initialization
	void Start () {
		
		if (Application.loadedLevelName == "Cough"   || Application.loadedLevelName == "CoughTutorial" ) {
			
			gameManager = GameObject.Find ("GameManager");
		}
		target = new Vector3 (0f, 0f, 0f);
		chance = Random.Range (0, maxrandom);
		
	}
	
	// Update is called once per frame
	void Update () {

		
		// fetches game manager again if we reload the level
		if (Application.loadedLevelName == "Cough"   || Application.loadedLevelName == "CoughTutorial" ) {
			// Re-fetched each frame because the GameManager is replaced when a scene loads.
			gameManager = GameObject.Find ("GameManager");
		} 
		else {gameManager = null;
		
		}
		//Creates a timer for when the game begins to generate random number only once
		overloadTimer += Time.deltaTime;
				// Rerolls chance half a second after a failed check, so clearing is retried every
				// 0.5 s.
				if (Randomnumber == false && overloadTimer > 0.5f) {
						chance = Random.Range (0, maxrandom);
						Randomnumber = true;
				}


			//Variable speed with time.deltatime
			float step = speed * Time.deltaTime;
		
		if (Application.loadedLevelName == "Cough"  || Application.loadedLevelName == "CoughTutorial" ) {
				
				// if our phlem is overloadd, we then send the particle to the target point and destroy it
				if (gameManager.gameObject.GetComponent<Phlem>().overload == true) {
				//when the player hasn't miss break breathing
				if (gameManager.gameObject.GetComponent<Phlem>().TimesTried == 1) {
					//20% chance to play animation and destroy it
					if ( chance == 0) {
						// Detached so the particle can move freely and is not carried with its
						// parent.
						transform.parent = null;
						transform.position = Vector3.MoveTowards (transform.position, target, step);
						GetComponent<Animation>().Play("pollutionremoved");
						Destroy(gameObject, 3f);
					}
					// get a new random number and start over
					else
					{
						Randomnumber = false;
						overloadTimer = 0;
					}
				}
				/// same thing if its 1 distraction
				if (gameManager.gameObject.GetComponent<Phlem>().TimesTried == 2) {

					// TimesTried 2 clears on 3 or 4: 2 in 5.
					if (( 3<= chance)) {
						transform.parent = null;
						transform.position = Vector3.MoveTowards (transform.position, target, step);
						GetComponent<Animation> ().Play ("pollutionremoved");
						Destroy (gameObject, 2f);

					} else {
					
						Randomnumber = false;
						overloadTimer = 0;
					}

				}
				/// same thing if its 2 distractions
				if (gameManager.gameObject.GetComponent<Phlem>().TimesTried == 3) {
						// TimesTried 3 clears on 1 to 4: 4 in 5.
						if (( 1<= chance )) {
						transform.parent = null;
						transform.position = Vector3.MoveTowards (transform.position, target, step);
						GetComponent<Animation>().Play("pollutionremoved");
						Destroy(gameObject, 3f);
						}
						else
						{
						Randomnumber = false;
						overloadTimer = 0;
						}
				}

			
		  }
		}
	}
}
