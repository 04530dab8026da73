using UnityEngine;


/// <summary>
/// Persists the stuck-pollution holder across scenes, except in the listed scenes where it is
/// destroyed.
/// </summary>
public class nodestroy : MonoBehaviour {
	
	public GameObject respawnPrefab;
	public GameObject Distance;
	public GameObject[] respawns;


	public bool destroyrandom;
	public  int n;
	
	public  bool Randomnumber ;

	void Start () {
		respawns = GameObject.FindGameObjectsWithTag ("pollute");
		
		 	
	}
	void LateUpdate () {


		//application of DontDestroyOn load and destroys itself in the intro and title
		if (Application.loadedLevelName == "StartTitles" || Application.loadedLevelName == "CoughTutorial" || Application.loadedLevelName == "End" || Application.loadedLevelName == "WinScreen") {
			
		
			Destroy (this.gameObject);
		} else {
			// Called every frame; repeated calls on the same object have no further effect.
			DontDestroyOnLoad(this.gameObject);
		
		}
		respawns = GameObject.FindGameObjectsWithTag ("pollute");

		//if we have more than 5 particles of pollution in the lungs, we toggle PolluteCount to be true, we do this for tutorial purposes.
		if (Application.loadedLevelName == "breathe") {
			
			this.Distance = GameObject.Find("DistanceMeter");
			// More than five stuck particles sets the tutorial flag on the DistanceMeter in the
			// breathe scene.
			if (respawns.Length > 5) {
				this.Distance.gameObject.GetComponent<Distance> ().PolluteCount = true;
			}
		}
		
		
		
		
		
		
	}

}
