/*
 * Base for activated abilities: activateAbility spends energy and marks the shared AbilityState as
 * running until endTime, and each subclass's Update then applies the effect and clears active.
 */
using UnityEngine;

public class Ability : Feature {
    public float cooldown;

    public float energyActivation;
    public float energyPerSecond;

    public float duration;

    public int abilityID;

    public void activateAbility(bool click)
    {
        if(GameState.instance.abilityState[abilityID].available)
        {
            GameState.instance.currentEnergy -= energyActivation;
            // endTime is absolute game time, so Time.time 12 with duration 5 gives 17.
            GameState.instance.abilityState[abilityID].endTime = Time.time + duration;
            GameState.instance.abilityState[abilityID].active = true;
            GameState.instance.abilityState[abilityID].available = false;
            Debug.Log("ability activated");
        }    
    }

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

[System.Serializable]
public class AbilityState
{
    public bool active;
    public bool available;
    public float endTime;
}
