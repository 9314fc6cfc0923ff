/*
 * Reveals the ability buttons as ship modules are bought: each frame it reads module levels from
 * GameState and turns on the energy bar and clicker, then the boost, then the cannon and the other
 * button, each step only if the one before it is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilitiesUI : MonoBehaviour {

    public GameObject clicker;
    public GameObject boost;
    public GameObject cannon;
    public GameObject snair;

    // Use this for initialization
    void Start () {
        // All four buttons start hidden, and Update only ever turns them on.
        clicker.SetActive(false);
        boost.SetActive(false);
        cannon.SetActive(false);
        snair.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        if (GameState.instance.shipModuleState[1].moduleLevel > 0)
        {
            UiController.instance.energyBar.transform.parent.gameObject.SetActive(true);
            clicker.SetActive(true);
            if (GameState.instance.shipModuleState[4].moduleLevel > 0)
            {
                boost.SetActive(true);
                if (GameState.instance.shipModuleState[6].moduleLevel > 0) cannon.SetActive(true);
                if (GameState.instance.shipModuleState[8].moduleLevel > 0) snair.SetActive(true);
            }
        }

    }
}
