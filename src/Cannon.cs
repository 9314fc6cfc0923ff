/*
 * Charged cannon ability: while active it loops ship animation 6, and once endTime passes it deals
 * one hit of cannonPower times GameController.mineAmountTotal to the main target planet, reports
 * it through UiController.OnMine, stops the animation and clears active.
 */
using UnityEngine;

public class Cannon : Ability {

    public float cannonPower;
    public float basePower;
    public float baseCost;

    public float bonusPerLevel;
    public float costPerlevel;

    public GameObject click;
    

    public override void RecalculateStats()
    {
        // Example: basePower 2, bonusPerLevel 0.5 and level 4 give 4; with mineAmountTotal 50 a
        // shot deals 200.
        cannonPower = basePower + bonusPerLevel * level;
        

        // energyActivation is not derived here, unlike AutoClicker and ShardRoot, so the value set
        // on the component is what activation spends.
        if (level >0)
        {
            description = LocalizationText.GetText("Cannon")+"<b>" + NumberFormater.FormatNumber(cannonPower*GameController.instance.mineAmountTotal) + "</b> "+ LocalizationText.GetText("damage_") + "(+" + bonusPerLevel.ToString() + " /" + LocalizationText.GetText("lvl")  + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString() + " (+" + costPerlevel.ToString() + "/" + LocalizationText.GetText("lvl") + ")";
        }
        else
        {
            description = LocalizationText.GetText("Cannon") + "<b>" + NumberFormater.FormatNumber(cannonPower * GameController.instance.mineAmountTotal) + "</b> " + LocalizationText.GetText("damage_") + "(+" + bonusPerLevel.ToString() + " /" + LocalizationText.GetText("lvl") + System.Environment.NewLine + LocalizationText.GetText("Energy") + ": " + energyActivation.ToString() + " (+" + costPerlevel.ToString() + "/" + LocalizationText.GetText("lvl") + ")";
        }
    }

    // Use this for initialization
    void Start () {
		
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

        if (GameState.instance.abilityState[abilityID].active)
        {
            // PlayAnimation leaves clips that are already playing alone, so calling it every frame
            // of the charge does not restart them.
            ShipController.instance.animations[6].PlayAnimation();
                if (Time.time > GameState.instance.abilityState[abilityID].endTime)
                {
                    // The damage lands only on the first frame past endTime, since active is
                    // cleared right after.
                    Planet planet = LocationController.instance.mainTarget.GetComponent<Planet>();
                    planet.currentHP -= cannonPower * GameController.instance.mineAmountTotal;
                    UiController.instance.OnMine(cannonPower * GameController.instance.mineAmountTotal);
                    ShipController.instance.animations[6].stopAnimation();
                    GameState.instance.abilityState[abilityID].active = false;
                }
                
        }
    }
}
