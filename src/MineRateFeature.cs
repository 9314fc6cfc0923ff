/*
 * Grows a total-damage percentage linearly with level and shows it in the localized description.
 */
using UnityEngine;

public class MineRateFeature : Feature
{
    public float bonusPerLevel;

    public float totalBonus;

    public override void RecalculateStats()
    {
        float prevTotalBonus = totalBonus;
        totalBonus = bonusPerLevel * level;
        if (level > 0)
        {
            description = LocalizationText.GetText("TotalDamage") + " (<sprite=1>): +<b>" +
                          NumberFormater.FormatPercent(totalBonus) + "</b>";
            nextBonus = NumberFormater.FormatPercent(bonusPerLevel);
        }
        else
        {
            description = LocalizationText.GetText("TotalDamage") + " (<sprite=1>): +<b>" +
                          NumberFormater.FormatPercent(bonusPerLevel) + "</b>";
        }
        // The same old and new totals go to both the per-second rate and the mine rate bonus, so
        // one level of this feature raises both.
        GameController.instance.IncreaseMinePerSecondRate(prevTotalBonus, totalBonus);
        GameController.instance.IncreaseMineRateBonus(prevTotalBonus, totalBonus);
    }

    void Update()
    {
    }
}
