/*
 * Computes the per-tap damage bonus from the upgrade level with a cubic formula, builds the
 * localized rich-text description and the next-level increment, and reports the old and new totals
 * to GameController. RecalculateStats changes the total and notifies the controller, while ReView
 * only rebuilds the text from the stored total and the current mineRateUI.
 */
using UnityEngine;

public class MinePerClickSpecial : Feature
{
    public double bonusPerLevel;

    public double totalBonus;

    public override void RecalculateStats()
    {
        description = string.Empty;
        // Read before totalBonus is overwritten so IncreaseMineAmount receives both the previous
        // and the new total.
        double prevTotalBonus = totalBonus;
        // Evaluates (2L³ + 3L² + 3L) / 6 in float: level 1 gives 8/6 ≈ 1.33, level 2 gives 34/6 ≈
        // 5.67 and level 3 gives 90/6 = 15.
        totalBonus = (2 * Mathf.Pow(level, 3) + 3 * (Mathf.Pow(level, 2) + level)) / 6;
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatNumber(totalBonus * GameController.instance.mineRateUI) + "</b>";
            // This is the formula at level + 1 minus the formula at level, scaled by mineRateUI.
            // From level 1 to 2 that is 5.67 − 1.33 ≈ 4.33 times mineRateUI.
            nextBonus = NumberFormater.FormatNumber(GameController.instance.mineRateUI *
                                                    (((2 * Mathf.Pow(level + 1, 3) +
                                                       3 * (Mathf.Pow(level + 1, 2) + (level + 1))) / 6) -
                                                     ((2 * Mathf.Pow(level, 3) + 3 * (Mathf.Pow(level, 2) + level)) /
                                                      6)));
        }
        else
        {
            // At level zero the text shows a base of 1, and nextBonus keeps whatever value it
            // already held.
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatNumber(1) +
                          "</b>";
        }
        GameController.instance.IncreaseMineAmount(prevTotalBonus, totalBonus);
    }

    /// <summary>
    /// Does not touch totalBonus and does not call GameController, so repeated calls change only
    /// the displayed strings.
    /// </summary>
    public override void ReView()
    {
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatNumber(totalBonus * GameController.instance.mineRateUI) + "</b>";
            nextBonus = NumberFormater.FormatNumber(GameController.instance.mineRateUI *
                                                    (((2 * Mathf.Pow(level + 1, 3) +
                                                       3 * (Mathf.Pow(level + 1, 2) + (level + 1))) / 6) -
                                                     ((2 * Mathf.Pow(level, 3) + 3 * (Mathf.Pow(level, 2) + level)) /
                                                      6)));
        }
        else
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") +
                          " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" +
                          NumberFormater.FormatNumber(1) +
                          "</b>";
        }
    }

    void Update()
    {
    }
}
