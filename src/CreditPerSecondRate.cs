/*
 * Upgrade that grants a percentage boost to credits per second, linear in level. It reports the
 * old and new totals to GameController and shows the value as localized percent text.
 */
using UnityEngine;

public class CreditPerSecondRate : Feature
{
    public float bonusPerLevel;
    public float totalBonus;

    public override void RecalculateStats()
    {
        float prevTotalBonus = totalBonus;

        // Example: bonusPerLevel 0.05 at level 4 gives 0.2, passed on together with the previous
        // total.
        totalBonus = bonusPerLevel * level;
        GameController.instance.InreaseCreditPerSecondAmountRate(prevTotalBonus, totalBonus);


        if (level > 0)
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>"  + NumberFormater.FormatPercent(totalBonus) + "</b>";
            // nextBonus is set only once the upgrade has a level; at level 0 the description
            // itself shows the per-level gain.
            nextBonus = NumberFormater.FormatPercent(bonusPerLevel);
        }
        else
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatPercent(bonusPerLevel) + "</b>";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
