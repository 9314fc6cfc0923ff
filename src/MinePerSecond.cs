/*
 * Computes the damage-per-second bonus as bonusPerLevel × level × bonusRate, formats the localized
 * description and the next-level gain scaled by minePerSecondRateUI, and reports old and new
 * totals to GameController. bonusRate acts once: RecalculateStats uses it and then resets it to 1,
 * while ReView only rebuilds text.
 */
using UnityEngine;

public class MinePerSecond : Feature
{
    public double bonusPerLevel;

    public double totalBonus;

    public double bonusRate;

    public override void RecalculateStats()
    {
        // Kept so the controller can be given both totals after the new one is computed.
        double prevTotalBonus = totalBonus;
        // Example: bonusPerLevel 5, level 4 and bonusRate 2 give 40. A later call with the reset
        // rate of 1 gives 20.
        totalBonus = bonusPerLevel * level * bonusRate;
        // The total is linear in level, so the gain of one level does not depend on the current
        // level.
        nextBonus = NumberFormater.FormatNumber(bonusPerLevel * bonusRate *
                                                GameController.instance.minePerSecondRateUI);
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("sec") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" +
                          NumberFormater.FormatNumber(totalBonus * GameController.instance.minePerSecondRateUI) +
                          "</b>";
        }
        else
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("sec") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" +
                          NumberFormater.FormatNumber(bonusPerLevel * bonusRate *
                                                      GameController.instance.minePerSecondRateUI) + "</b>";
        }
        Debug.Log(prevTotalBonus.ToString() + totalBonus.ToString() + transform.gameObject.name);
        GameController.instance.IncreaseMinePerSecondAmount(prevTotalBonus, totalBonus);
        // Reset after the controller call, so a rate set before RecalculateStats applies to that
        // one computation only.
        bonusRate = 1;
    }

    public override void ReView()
    {
        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("sec") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" +
                          NumberFormater.FormatNumber(totalBonus * GameController.instance.minePerSecondRateUI) +
                          "</b>";
        }
        else
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("sec") +
                          " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" +
                          NumberFormater.FormatNumber(bonusPerLevel * bonusRate *
                                                      GameController.instance.minePerSecondRateUI) + "</b>";
            // In ReView only the level-zero branch refreshes nextBonus. Above zero it stays as
            // RecalculateStats last set it.
            nextBonus = NumberFormater.FormatNumber(bonusPerLevel * bonusRate *
                                                    GameController.instance.minePerSecondRateUI);
        }
    }
}
