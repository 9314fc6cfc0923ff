/*
 * Grows a percentage bonus to damage per second linearly with level, shows it through
 * FormatPercent, and sends the old and new totals to GameController.IncreaseMinePerSecondRate.
 */
using UnityEngine;

public class MinePerSecondRate : Feature
{
    public float bonusPerLevel;

    public float totalBonus;

    public override void RecalculateStats()
    {
        float prevTotalBonus = totalBonus;
        // Example: bonusPerLevel 0.05 at level 4 gives 0.2. The previous total is captured first
        // so the controller sees both.
        totalBonus = bonusPerLevel * level;
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("sec") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" +
                          NumberFormater.FormatPercent(totalBonus) + "</b>";
            nextBonus = NumberFormater.FormatPercent(bonusPerLevel);
        }
        else
        {
            // At level zero the text previews one level's bonus, and nextBonus is left unchanged.
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("sec") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" +
                          NumberFormater.FormatPercent(bonusPerLevel) + "</b>";
        }
        GameController.instance.IncreaseMinePerSecondRate(prevTotalBonus, totalBonus);
    }

    void Update()
    {
    }
}
