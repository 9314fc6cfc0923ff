/*
 * Upgrade that gives a percentage tap damage bonus growing linearly with level. It sends the
 * previous and new totals to GameController and displays the value as a percent.
 */
using UnityEngine;

public class MinePerClickRate : Feature {
    public float bonusPerLevel;
    public float totalBonus;
    

    public override void RecalculateStats()
    {

        float prevTotalBonus = totalBonus;

        // Example: 0.1 per level at level 3 gives 0.3.
        totalBonus = bonusPerLevel * level;


        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") + " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" + NumberFormater.FormatPercent(totalBonus) + "</b>";
            nextBonus = NumberFormater.FormatPercent(bonusPerLevel);
        }
        else
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") + " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" + NumberFormater.FormatPercent(bonusPerLevel) + "</b>";
        }

        GameController.instance.IncreaseMineRateBonus(prevTotalBonus, totalBonus);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
