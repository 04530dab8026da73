/*
 * Spawns rings of prefabs around this object. Start reads the VacationDays preference to choose
 * how many air and pollution objects each wave holds and how long pollution lags behind. Logic
 * fires the first wave after one second, and Update repeats waves while canSpawn is true. In each
 * wave the air prefabs appear at once, while pollution prefabs follow via Invoke after rate
 * seconds. RandomCircle places each object at a random angle and radius.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnerCircle : MonoBehaviour {

	float minimumdistance = 6;
	float maximumdistance = 8;
	public float distanceradius;
	public int numObjectsAir = 10;
	public int numObjectsPollution = 10;
	public GameObject prefab;
	public GameObject prefab2;
	public float lastSpawn = 4;
	public float lastSpawn2 = 4;
	private float rate = 1;
	public bool canSpawn = true;


	// Use this for initialization
	void Start () {
		// Logs the stored day count to the console.
		print (PlayerPrefs.GetInt ("VacationDays").ToString());

		// Only values 0 to 5 are mapped. Any other value keeps the inspector counts; for example,
		// 6 spawns 10 air and 10 pollution objects per wave.
		if (PlayerPrefs.GetInt ("VacationDays") == 5) {
			numObjectsAir = 5;
			numObjectsPollution = 1;
			rate = 1;
		}
		
		if (PlayerPrefs.GetInt ("VacationDays") == 4) {
			numObjectsAir = 5;
			numObjectsPollution = 1;
			rate = 1;
		}
		
		if (PlayerPrefs.GetInt ("VacationDays") == 3) {
			numObjectsAir = 5;
			numObjectsPollution = 2;
			rate = 1f;
		}

		if (PlayerPrefs.GetInt ("VacationDays") == 2) {
			numObjectsAir = 5;
			numObjectsPollution = 3;
			rate = 1f;
		}
		
		if (PlayerPrefs.GetInt ("VacationDays") == 1) {
			numObjectsAir = 4;
			numObjectsPollution = 2;
			rate = 1f;
		}
		
		if (PlayerPrefs.GetInt ("VacationDays") == 0) {
			numObjectsAir = 4;
			numObjectsPollution = 3;
			rate = 1f;
		}

		StartCoroutine (Logic(1));
	}
	

	

	// Update is called once per frame
	void Update () {
	//spawn objects, add special randomness

		if(canSpawn && Time.time - lastSpawn >= Random.Range (2,4)){
			// Integer Random.Range(2, 4) gives 2 or 3 and is redrawn every frame. Once 2 s have
			// passed, any frame drawing 2 passes, so waves come only slightly more than 2 s apart.
			Vector3 center = transform.position;
			for (int i = 0; i < numObjectsAir; i++) {
				// Air objects sit 6 to 8 units from the center.
				distanceradius = Random.Range (minimumdistance, maximumdistance);
				
				Vector3 pos = RandomCircle(center, distanceradius);

				Quaternion rot = Quaternion.identity;
				Instantiate (prefab, pos , rot);
			}

			// Pollution is spawned rate seconds after the air wave, and pollutionspawn reads the
			// current counts at that time.
			Invoke("pollutionspawn",rate);
		
			//do what you need to do then update the last spawn
			lastSpawn = Time.time;
		}
	}

	void pollutionspawn(){
		Vector3 center = transform.position;
		for (int i = 0; i < numObjectsPollution; i++) {
			// The minimum becomes 7.5, so pollution lands only in the outer 7.5 to 8 band of the
			// ring.
			distanceradius = Random.Range (minimumdistance+1.5f, maximumdistance);
			
			Vector3 pos = RandomCircle(center, distanceradius);			
			Quaternion rot = Quaternion.identity;
			Instantiate (prefab2, pos , rot);
		}
	}
	
	
	/// <summary>
	/// Fires the first wave after sec seconds, the same way Update does. Setting lastSpawn here
	/// makes Update wait its 2 to 3 s from this moment rather than from the initial value of 4.
	/// </summary>
	IEnumerator Logic(float sec)
	{
		yield return new WaitForSeconds (sec);
		Vector3 center = transform.position;



		for (int i = 0; i < numObjectsAir; i++) {
			distanceradius = Random.Range (minimumdistance, maximumdistance);
		
			Vector3 pos = RandomCircle(center, distanceradius);			
			Quaternion rot = Quaternion.identity;
			Instantiate (prefab, pos , rot);
		}
		
		Invoke("pollutionspawn",rate);
		//do what you need to do then update the last spawn
		lastSpawn = Time.time;
	}
	
	/// <summary>
	/// The angle is uniform over 0 to 360 degrees. Sine feeds x and cosine feeds y, so 0° points
	/// straight up; for example, radius 7 at 90° gives (center.x + 7, center.y). z is forced to 0
	/// whatever center.z is.
	/// </summary>
	Vector3 RandomCircle ( Vector3 center ,   float radius   ){
		float ang = Random.value * 360;
		Vector3 pos;
		pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
		pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
		pos.z = 0;
		return pos;
	}
}
