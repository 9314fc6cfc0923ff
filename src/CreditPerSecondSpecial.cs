/*
 * Upgrade whose credits-per-second total grows with the cube of its level rather than linearly. It
 * reports the old and new totals to GameController. It builds localized text showing the current
 * total and, from level 1 on, the gain of the next level.
 */
using UnityEngine;

public class CreditPerSecondSpecial : Feature {

    public double bonusPerLevel;
    public double totalBonus;
    public double bonusRate;

    public override void RecalculateStats()
    {

        double prevTotalBonus = totalBonus;

        // Computes (2n^3 + 3n^2 + 3n) / 6 in float math: level 1 gives 8/6, about 1.33, and level
        // 2 gives 34/6, about 5.67.
        totalBonus = (2 * Mathf.Pow(level, 3) + 3 * (Mathf.Pow(level, 2) + level)) / 6;
        description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +" + NumberFormater.FormatNumber(totalBonus);

        if (level > 0)
        {
            // The next gain is the formula at level+1 minus the formula at level, multiplied by
            // creditPerSecondRate + 1. At level 1 with a rate of 0, that is 26/6, about 4.33.
            nextBonus = NumberFormater.FormatNumber((GameController.instance.creditPerSecondRate + 1) * ((2 * Mathf.Pow(level + 1, 3) + 3 * (Mathf.Pow(level + 1, 2) + (level + 1))) / 6 - (2 * Mathf.Pow(level, 3) + 3 * (Mathf.Pow(level, 2) + level)) / 6));
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatNumber(totalBonus * GameController.instance.creditRateUI) + "</b>";
        }
        else
        {
            // At level 0 the text shows a fixed value instead of a computed one.
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatNumber(3) + "</b>";
        }
        GameController.instance.InreaseCreditPerSecondAmount(prevTotalBonus, totalBonus);
        bonusRate = 1;
    }

    /// <summary>
    /// Builds the same text as RecalculateStats from the stored totalBonus, without recomputing the
    /// total or notifying GameController.
    /// </summary>
    public override void ReView()
    {
        if (level > 0)
        {
            nextBonus = NumberFormater.FormatNumber((GameController.instance.creditPerSecondRate + 1) * ((2 * Mathf.Pow(level+1, 3) + 3 * (Mathf.Pow(level + 1 , 2) + (level+1))) / 6 - (2 * Mathf.Pow(level, 3) + 3 * (Mathf.Pow(level, 2) + level)) / 6));
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatNumber(totalBonus * GameController.instance.creditRateUI) + "</b>";
        }
        else
        {
            description = LocalizationText.GetText("Credits") + "/" + LocalizationText.GetText("sec") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatNumber(3) + "</b>";
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
