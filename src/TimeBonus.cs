/*
 * Adds bonusPerLevel seconds of bonus time per level, shows the total in seconds in the localized
 * text, and reports old and new totals to GameController.IncreaseTimeBonus.
 */
using UnityEngine;

public class TimeBonus : Feature
{
    public float bonusPerLevel;

    public float totalBonus;

    public override void RecalculateStats()
    {
        float prevTotalBonus = totalBonus;
        totalBonus = bonusPerLevel * level;
        nextBonus = NumberFormater.FormatNumber(bonusPerLevel);
        if (level > 0)
        {
            description = LocalizationText.GetText("TimeBonus") + ": <b>+" +
                          NumberFormater.FormatNumber(totalBonus) + "</b> " +LocalizationText.GetText("sec");
        }
        else
        {
            description = LocalizationText.GetText("TimeBonus") + ": +<b>" +
                          NumberFormater.FormatNumber(totalBonus) + "</b> " + LocalizationText.GetText("sec");
        }
        GameController.instance.IncreaseTimeBonus(prevTotalBonus, totalBonus);
    }

    /// <summary>
    /// Empty override: CalculateTotalStats has no effect here, and the total changes only in
    /// RecalculateStats.
    /// </summary>
    public override void CalculateTotalStats()
    {
    }

    void Update()
    {
    }
}
