/*
 * Ship module whose price grows both exponentially and quadratically with level, and which
 * switches on its features and animation whenever stats are recalculated.
 */
using UnityEngine;

public class MiningLaser : ShipModule {
    
    public override void RecalculateStats()
    {
        // Example: startPrice 100 at level 2 gives round(144 + 2) + 400 = 546; level 0 gives 100.
        currentPrice = Mathf.Round(startPrice * Mathf.Pow(1.2f, GameState.instance.shipModuleState[shipModuleID].moduleLevel) + GameState.instance.shipModuleState[shipModuleID].moduleLevel)+100*GameState.instance.shipModuleState[shipModuleID].moduleLevel* GameState.instance.shipModuleState[shipModuleID].moduleLevel;
        description = string.Empty;
        // Unlike the base class, this activates the animation even at level 0.
        if (!ShipController.instance.animations[shipModuleID].activated)
        {
            ShipController.instance.animations[shipModuleID].activateAnimation();
        }
        foreach (Feature feature in featureList)
        {
            // Every feature takes the module level from GameState before its stats are recomputed.
            feature.level = GameState.instance.shipModuleState[shipModuleID].moduleLevel;
            // Start disables every feature and then calls RecalculateStats, which enables them
            // again here.
            if (!feature.enabled) feature.enabled = true;
            feature.RecalculateStats();
            description += feature.description + " (+" + (feature.nextBonus) + "/lvl)";
        }
    }

    void Start()
    {
        Feature[] features = GetComponents<Feature>();
        foreach (Feature feature in features)
        {
            featureList.Add(feature);
        }
        foreach (Feature feature in featureList)
        {
            description += feature.description;
            feature.enabled = false;
        }

        RecalculateStats();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
