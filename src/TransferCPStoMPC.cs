/*
 * Uses the same linear percentage scheme as the per-second transfer. The source rate in the text
 * uses sprite 0 instead of sprite 1, and the totals go to GameController.IncreaseCPSTransfer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferCPStoMPC : Feature
{
    public float totalBonus;

    public float bonusPerLevel;

    public override void RecalculateStats()
    {
        // Captured before the update so the controller gets both the previous and the new
        // percentage.
        float prevTotalBonus = totalBonus;
        totalBonus = level * bonusPerLevel;
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatPercent(totalBonus) + "</b>" + LocalizationText.GetText("of") +
                          " (<sprite=0>/ " + LocalizationText.GetText("sec") + ")";
            nextBonus = NumberFormater.FormatPercent(bonusPerLevel);
        }
        else
        {
            // Level zero previews a single level's percentage, and nextBonus keeps its earlier
            // value.
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatPercent(bonusPerLevel) + "</b>" + LocalizationText.GetText("of") +
                          " (<sprite=0>/ " + LocalizationText.GetText("sec") + ")";
        }
        GameController.instance.IncreaseCPSTransfer(prevTotalBonus, totalBonus);
    }

    void Update()
    {
    }
}
