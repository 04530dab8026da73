/*
 * Each frame, spawns KeeperPrefab here when no object named item exists, and otherwise destroys
 * this loader.
 */
using UnityEngine;

public class Bootloader : MonoBehaviour {

	public GameObject Keeper;
	public GameObject KeeperPrefab;
	public string item;

	void Awake () {

	}

	void Update () {

		//Duplicate Detector

		Keeper = GameObject.Find(item);
		
		if (Keeper == null) {
			Instantiate(KeeperPrefab, transform.position, transform.rotation);
		}
		
		else {
			Destroy(gameObject);
		}

	}
}
