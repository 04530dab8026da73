using UnityEngine;

public class SpawnContinuous : MonoBehaviour {
	public GameObject projectile;
	/// <summary>
	/// Starting at 5 holds off the first spawn until about 7 to 9 seconds in.
	/// </summary>
	public float lastSpawn = 5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The wait is rerolled every frame, so the real gap tends toward the 2-second end of the
		// range.
		if(Time.time - lastSpawn >= Random.Range (2f,4f)){
			Instantiate(projectile, transform.position, transform.rotation);
			//do what you need to do then update the last spawn
			lastSpawn = Time.time;
		}

	}
}
