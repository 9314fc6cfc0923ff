/*
 * Upgrade that raises energy regeneration by a fixed amount per level. It passes the old and new
 * totals to GameController and fills localized text.
 */
using UnityEngine;

public class EnergyRegenFeature : Feature {

    public float totalBonus;
    public float bonusPerLevel;

    public override void RecalculateStats()
    {

        float prevTotalBonus = totalBonus;

        totalBonus = level * bonusPerLevel;
        GameController.instance.IncreaseEnergyRegen(prevTotalBonus, totalBonus);


        if (level > 0)
        {
            // The description multiplies totals by 10, while nextBonus shows the unscaled
            // per-level value.
            description = LocalizationText.GetText("EnergyRegen") + "/" + LocalizationText.GetText("sec") + ": +<b>" + NumberFormater.FormatNumber(totalBonus*10) + "</b>";
            nextBonus = NumberFormater.FormatNumber(bonusPerLevel);
        }
        else
        {
            description = LocalizationText.GetText("EnergyRegen") + "/" + LocalizationText.GetText("sec") + ": +<b>" + NumberFormater.FormatNumber(bonusPerLevel * 10) + "</b>/" + LocalizationText.GetText("lvl");
        }

    }

	// Update is called once per frame
	void Update () {
		
	}
}
