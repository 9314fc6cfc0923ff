/*
 * Freezing ability: on activation it plays ship animation 8 and calls Freeze on every Shard in
 * LocationController.activeShards, and after endTime it calls UnFreeze on the shards then in that
 * list, stops the animation and clears active.
 */
using UnityEngine;

public class ShardRoot : Ability
{
    public float rootTime;

    public float baseCost;

    public float bonusPerLevel;
    public float costPerlevel;

    public bool buffActive;

    public override void RecalculateStats()
    {
        // Duration has no base: bonusPerLevel 1.5 at level 4 gives 6 seconds and level 0 gives 0;
        // cost is baseCost + costPerlevel times (level - 1), so baseCost 20 and costPerlevel 5
        // give 30 at level 3.
        duration = bonusPerLevel*level;
        energyActivation = baseCost + costPerlevel * (level - 1);

        if (level > 0)
        {
            description = LocalizationText.GetText("ShardRoot")+"<b>" + duration.ToString()+"</b> " + LocalizationText.GetText("sec")+" (+" + bonusPerLevel.ToString() + " /" + LocalizationText.GetText("lvl") + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString() + " (+" + costPerlevel.ToString() + "/" + LocalizationText.GetText("lvl") + ")";
        }
        else
        {
            description =LocalizationText.GetText("ShardRoot") + "<b>" + bonusPerLevel.ToString()+ "</b>" + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (level >= 1 && energyActivation < GameState.instance.currentEnergy && !GameState.instance.abilityState[abilityID].active)
        {
            GameState.instance.abilityState[abilityID].available = true;
        }
        else
        {
            GameState.instance.abilityState[abilityID].available = false;
        }

        // buffActive limits the freeze to the first active frame, so only shards listed at that
        // moment are frozen by this code.
        if (GameState.instance.abilityState[abilityID].active && !buffActive)
        {
            ShipController.instance.animations[8].PlayAnimation();            
            buffActive = true;
            foreach (GameObject shard in LocationController.instance.activeShards)
            {                
                Shard actualShard = shard.GetComponent<Shard>();
                // Entries without a Shard component are skipped.
                if (actualShard == null) continue;
                actualShard.Freeze();
            }
        }

        // The release walks the list as it stands at expiry.
        if (Time.time > GameState.instance.abilityState[abilityID].endTime && GameState.instance.abilityState[abilityID].active)
        {
            foreach (GameObject shard in LocationController.instance.activeShards)
            {
                Shard actualShard = shard.GetComponent<Shard>();
                if (actualShard == null) continue;
                actualShard.UnFreeze();
            }
            ShipController.instance.animations[8].stopAnimation();
            GameState.instance.abilityState[abilityID].active = false;
            buffActive = false;
        }

    }
}
