/*
 * Shows the smog, mask, ribbon and difficulty label that match the weather saved under the
 * CurrentWeather preference. The value is read once in Start and applied every frame: 0 is Easy
 * with no smog, 1 is Medium with smog2 and the mask, and 2 is Hard with smog3, the mask and no
 * ribbon. Any other value leaves every object as it is.
 */
using UnityEngine;

public class WeatherGameState : MonoBehaviour
{
    public int weatherstate;

    public GameObject smog2;
    public GameObject smog3;
    public GameObject mask;
    public GameObject ribbon;

    public GameObject Easy;
    public GameObject Medium;
    public GameObject Hard;
    // Use this for initialization

    void Start()
    {
        weatherstate = PlayerPrefs.GetInt("CurrentWeather");
    }

    // Update is called once per frame
    void Update()
    {
        if (weatherstate == 0)
        { smog3.SetActive(false);
            smog2.SetActive(false);
            mask.SetActive(false);
            ribbon.SetActive(true);
            Easy.SetActive(true);
            Medium.SetActive(false);
            Hard.SetActive(false);
        }
        if (weatherstate == 1)
        {
            smog2.SetActive(true);
            smog3.SetActive(false);
            mask.SetActive(true);
            ribbon.SetActive(true);
            Easy.SetActive(false);
            Medium.SetActive(true);
            Hard.SetActive(false);
        }
        if (weatherstate == 2)
        {
            smog3.SetActive(true);
            smog2.SetActive(false);
            mask.SetActive(true);
            ribbon.SetActive(false);
            Easy.SetActive(false);
            Medium.SetActive(false);
            Hard.SetActive(true);
        }
    }
}
