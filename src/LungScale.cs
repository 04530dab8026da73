using UnityEngine;

public class LungScale : MonoBehaviour {

	public float lungsize;
	public GameObject gameManager;

	public GameObject[] pollutions;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		lungsize = gameManager.gameObject.GetComponent<BreathingSphere>().timescoughed;
		// Each cough shrinks the lungs by a tenth, e.g. 3 coughs give a scale of 0.7.
		lungsize = lungsize / 10;

		// Scaling stops after four coughs, so the smallest scale reached is 0.6.
		if (gameManager.gameObject.GetComponent<BreathingSphere>().timescoughed < 5) {

			gameObject.transform.localScale = new Vector3 (1 - lungsize, 1 - lungsize, 1);
		}

	}

}
