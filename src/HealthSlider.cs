using UnityEngine;
using UnityEngine.UI;

public class HealthSlider : MonoBehaviour {

	public float health;
	public GameObject UIBar;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// BreathingSphere health is divided by 100 to get a 0..1 fraction, which drives both the
		// bar size and the colour blend.
		health = gameObject.GetComponent<BreathingSphere>().health/100;

		UIBar.GetComponent<Scrollbar> ().size = health;
		ColorBlock cb = UIBar.GetComponent<Scrollbar>().colors;
		// At full health the bar is cyan, at zero it is red; 0.5 gives the midpoint blend.
		cb.normalColor = Color.Lerp(Color.red,Color.cyan, health);
		UIBar.GetComponent<Scrollbar>().colors = cb;

	}
}
