/*
 * Adds a flat shard bonus that grows by bonusPerLevel per level, shows it in the localized text,
 * and reports old and new totals to GameController.IncreaseShardsNumber.
 */
using UnityEngine;

public class ShardsNumber : Feature
{
    public float bonusPerLevel;

    public float totalBonus;

    public override void RecalculateStats()
    {
        float prevTotalBonus = totalBonus;
        totalBonus = bonusPerLevel * level;
        if (level > 0)
        {
            description = LocalizationText.GetText("BonusShards") + ": +<b>" + NumberFormater.FormatNumber(totalBonus) +
                          "</b>";
            nextBonus = NumberFormater.FormatNumber(bonusPerLevel);
        }
        else
        {
            description = LocalizationText.GetText("BonusShards") + ": +<b>" +
                          NumberFormater.FormatNumber(bonusPerLevel) + "</b>";
        }
        GameController.instance.IncreaseShardsNumber(prevTotalBonus, totalBonus);
    }

    /// <summary>
    /// Overridden with an empty body, so CalculateTotalStats does nothing for this feature.
    /// </summary>
    public override void CalculateTotalStats()
    {
    }

    void Update()
    {
    }
}
