/*
 * Timed mining boost: when its AbilityState turns active it raises both GameController mining
 * rates by mineBonus and plays ship animation 4, and after endTime it passes the same bonus back,
 * stops the animation and has GameController recalculate its stats. buffActive makes the raise
 * happen once per activation.
 */
using UnityEngine;

public class MineBoost : Ability
{

    public float mineBonus; 
    public float baseCost;

    public float bonusPerLevel;
    public float costPerlevel;

    public bool buffActive;

    public override void RecalculateStats()
    {
        // Example: bonusPerLevel 0.1 at level 3 gives 0.3; at level 0 the description shows
        // bonusPerLevel, the value level 1 would give.
        mineBonus = bonusPerLevel * level;

        if (level > 0)
        {
            description = LocalizationText.GetText("MiningPower")+"<b>" + NumberFormater.FormatPercent(mineBonus) + "</b>"+ LocalizationText.GetText("for")+ duration.ToString() + " "+LocalizationText.GetText("sec")+" (+" + NumberFormater.FormatPercent(bonusPerLevel) + " /" + LocalizationText.GetText("lvl") + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString() + " (+" + costPerlevel.ToString() + "/" + LocalizationText.GetText("lvl")  + ")";
        }
        else
        {
            description = LocalizationText.GetText("MiningPower") + "<b>" + NumberFormater.FormatPercent(bonusPerLevel) + "</b>" + LocalizationText.GetText("for") + duration.ToString() + " " + LocalizationText.GetText("sec") + " (+" + NumberFormater.FormatPercent(bonusPerLevel) + " /" + LocalizationText.GetText("lvl")  + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString() + " (+" + costPerlevel.ToString() + "/" + LocalizationText.GetText("lvl") + ")";
        }
    }    

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Duration and energyActivation are not derived from level in this class, so the values
        // set on the component are used.
        if (level >= 1 && energyActivation < GameState.instance.currentEnergy && !GameState.instance.abilityState[abilityID].active) {
            GameState.instance.abilityState[abilityID].available = true;
        }
        else
        {
            GameState.instance.abilityState[abilityID].available = false;
        }

        if (GameState.instance.abilityState[abilityID].active && !buffActive)
        {
            GameController.instance.IncreaseMinePerSecondRate(0,mineBonus);
            GameController.instance.IncreaseMineRateBonus(0, mineBonus);
            ShipController.instance.animations[4].PlayAnimation();
            buffActive = true;
        }

        if (Time.time > GameState.instance.abilityState[abilityID].endTime && GameState.instance.abilityState[abilityID].active && buffActive)
        {
            GameState.instance.abilityState[abilityID].active = false;
            // The argument pair is the reverse of the one used at activation; it uses mineBonus as
            // it is now, so it matches the amount added only if level has not changed during the
            // boost.
            GameController.instance.IncreaseMinePerSecondRate(mineBonus,0);
            GameController.instance.IncreaseMineRateBonus(mineBonus,0);
            buffActive = false;
            ShipController.instance.animations[4].stopAnimation();
            GameController.instance.RecalculateStats();

        }
        
	}
}
