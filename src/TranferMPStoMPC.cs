/*
 * Adds a percentage of damage per second to damage per tap, growing by bonusPerLevel per level,
 * and reports the old and new percentages to GameController.IncreaseMPSTransfer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranferMPStoMPC : Feature
{
    public float totalBonus;

    public float bonusPerLevel;

    public override void RecalculateStats()
    {
        float prevTotalBonus = totalBonus;
        // Example: bonusPerLevel 0.01 at level 5 gives 0.05, which is shown through FormatPercent.
        totalBonus = level * bonusPerLevel;
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatPercent(totalBonus) + "</b>" + LocalizationText.GetText("of") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + ")";
            nextBonus = NumberFormater.FormatPercent(bonusPerLevel);
        }
        else
        {
            // At level zero the text previews one level's share, and nextBonus is left as it was.
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatPercent(bonusPerLevel) + "</b>" + LocalizationText.GetText("of") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + ")";
        }
        GameController.instance.IncreaseMPSTransfer(prevTotalBonus, totalBonus);
    }

    void Update()
    {
    }
}
