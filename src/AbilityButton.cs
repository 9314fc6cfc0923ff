/*
 * Mirrors the availability flag of one ability onto a UI button each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityButton : MonoBehaviour {

    public int abilityID;

    public Button button;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (GameState.instance.abilityState[abilityID].available)
        {
            // The Button is fetched from this GameObject, so the script must sit on the button
            // itself.
            gameObject.GetComponent<Button>().interactable = true;
        }
        if (!GameState.instance.abilityState[abilityID].available)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }
}
