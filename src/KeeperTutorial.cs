/*
 * On start, gathers every active scene object tagged "pollute" into the respawns array.
 */
using UnityEngine;

public class KeeperTutorial : MonoBehaviour {
	public GameObject respawnPrefab;
	public GameObject Distance;
	public GameObject[] respawns;
	public bool destroyrandom = false;
	public int n = 0;

	void Start(){
		respawns = GameObject.FindGameObjectsWithTag("pollute");
	}

	// Update is called once per frame
	void LateUpdate () {

	}
}
