/*
 * Upgrade that adds a flat credits-per-second amount per level, scaled by a multiplier that
 * improvements feed in before each recalculation. It passes the old and new totals to
 * GameController and builds localized description text.
 */
using UnityEngine;

public class CreditPerSecond : Feature
{
    public double bonusPerLevel;
    public double totalBonus;
    /// <summary>
    /// Multiplier that lasts for one recalculation only. RecalculateStats reads it and then resets
    /// it to 1, so improvements must apply their multipliers again before every call.
    /// </summary>
    public double bonusRate;

    public override void RecalculateStats()
    {

        double prevTotalBonus = totalBonus;

        // Example: bonusPerLevel 2, level 5 and two improvements of rate 0.1 give a bonusRate of
        // 1.21 and a totalBonus of 12.1.
        totalBonus = bonusPerLevel * level * bonusRate;
        nextBonus = NumberFormater.FormatNumber(bonusPerLevel * bonusRate * GameController.instance.creditRateUI);

        if (level > 0)
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): + <b>" + NumberFormater.FormatNumber(totalBonus * GameController.instance.creditRateUI) + "</b>";
        }
        else
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatNumber(bonusPerLevel * GameController.instance.creditRateUI) + "</b>";
        }
        GameController.instance.InreaseCreditPerSecondAmount(prevTotalBonus, totalBonus);
        bonusRate = 1;
    }

    /// <summary>
    /// Rebuilds only the text from the stored totalBonus, without recomputing anything or notifying
    /// GameController.
    /// </summary>
    public override void ReView()
    {
        if (level > 0)
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): + <b>" + NumberFormater.FormatNumber(totalBonus * GameController.instance.creditRateUI) + "</b>";
        }
        else
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatNumber(bonusPerLevel * GameController.instance.creditRateUI) + "</b>";
        }
    }

}
