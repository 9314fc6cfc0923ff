/*
 * Pulses an image's alpha between 0 and maxOpacity as the absolute value of a sine wave.
 */
using UnityEngine;
using UnityEngine.UI;

public class Danger : MonoBehaviour {

    public float maxOpacity;
    public float minOpacity;

    public float period;
    public Image image;
    public Color color;

	// Use this for initialization
	void Start () {
        color = image.color;   
    }
	
	// Update is called once per frame
	void Update () {
        // Both branches give the absolute value; period 2 at time 0.785 makes the sine about 1, so
        // alpha reaches maxOpacity.
        if (maxOpacity * Mathf.Sin(Time.time * period) > 0)
        {
            color.a = maxOpacity *Mathf.Sin(Time.time * period);
            image.color = color;
        }
        else
        {
            color.a = -maxOpacity * Mathf.Sin(Time.time * period);
            image.color = color;

        }
    }
}
