/*
 * Spawns rings of air and pollution prefabs around this object using the inspector counts. Logic
 * fires a first wave after one second, and Update repeats waves while canSpawn is true. Unlike
 * SpawnerCircle, both kinds appear in the same frame with no delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnerCircleTutorial : MonoBehaviour {
	
	float minimumdistance = 6;
	float maximumdistance = 8;
	public float distanceradius;
	public int numObjectsAir = 10;
	public int numObjectsPollution = 10;
	public GameObject prefab;
	public GameObject prefab2;
	public float lastSpawn = 4;
	public bool canSpawn = true;
	
	
	// Use this for initialization
	void Start () {
		StartCoroutine (Logic(1));
	}
	
	
	
	
	
	// Update is called once per frame
	void Update () {
		//spawn objects, add special randomness
		
		if(canSpawn && Time.time - lastSpawn >= Random.Range (2f,4f)){
			// The float Random.Range(2f, 4f) is redrawn every frame, so a wave fires on the first
			// frame whose draw is at or below the time elapsed since lastSpawn.
			Vector3 center = transform.position;
			for (int i = 0; i < numObjectsAir; i++) {
				distanceradius = Random.Range (minimumdistance, maximumdistance);
				
				Vector3 pos = RandomCircle(center, distanceradius);

				Quaternion rot = Quaternion.identity;

				Instantiate (prefab, pos , rot);

			}
			// Pollution uses a minimum radius of 7.5, keeping it in the outer band past most air
			// objects.
			for (int i = 0; i < numObjectsPollution; i++) {
				
				distanceradius = Random.Range (minimumdistance+1.5f, maximumdistance);
				
				Vector3 pos = RandomCircle(center, distanceradius);			
				Quaternion rot = Quaternion.identity;

				Instantiate (prefab2, pos , rot);
			}
			
			
			
			//do what you need to do then update the last spawn
			lastSpawn = Time.time;
		}
	}
	
	
	/// <summary>
	/// Sets lastSpawn after the first wave so Update's interval is measured from it.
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
		
		for (int i = 0; i < numObjectsPollution; i++) {
			// The first wave uses a minimum of 7 instead of the 7.5 used by later waves, so its
			// pollution can sit slightly closer in.
			distanceradius = Random.Range (minimumdistance+1, maximumdistance);
			
			Vector3 pos = RandomCircle(center, distanceradius);			
			Quaternion rot = Quaternion.identity;

			Instantiate (prefab2, pos , rot);
		}		

		
		lastSpawn = Time.time;
	}
	
	/// <summary>
	/// Uniform angle in degrees, with sine for x and cosine for y, so 0° lies directly above
	/// center. z is always 0.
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
