/*
 * Upgrade that raises maximum energy by bonusPerLevel per level. It reports the old and new
 * bonuses to GameController and fills localized text; at level 0 the text shows the per-level gain
 * instead.
 */
using UnityEngine;

public class MaxEnergy : Feature {

    public float bonusPerLevel;
    public float maxEnergyBonus;

    public override void RecalculateStats()
    {
        float prevMaxEnergyBonus = maxEnergyBonus;

        maxEnergyBonus = bonusPerLevel * level;

        if(level > 0)
        {
            description = LocalizationText.GetText("Energy") + ": +<b>" + NumberFormater.FormatNumber(maxEnergyBonus) + "</b>";
            nextBonus = NumberFormater.FormatNumber(bonusPerLevel);
        }
        else
        {
            description = LocalizationText.GetText("Energy") + ": +<b>" + NumberFormater.FormatNumber(bonusPerLevel) + "</b> /lvl";
        }
        GameController.instance.IncreaseMaxEnergy(prevMaxEnergyBonus, maxEnergyBonus);


    }

	// Update is called once per frame
	void Update () {
		
	}
}
