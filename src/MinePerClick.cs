/*
 * Upgrade that adds a flat tap damage per level. The total goes to GameController as old and new
 * values, while the displayed figures are multiplied by mineRateUI.
 */
using UnityEngine;

public class MinePerClick : Feature {
    
    public double bonusPerLevel;
    public double totalBonus;
    

    public override void RecalculateStats()
    {

        double prevTotalBonus = totalBonus;

        // Example: bonusPerLevel 3 at level 4 gives 12; with a mineRateUI of 2, the text shows 24.
        totalBonus = bonusPerLevel * level;

        if (level > 0)
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") + " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" + NumberFormater.FormatNumber(totalBonus * GameController.instance.mineRateUI) + "</b>";
            nextBonus = NumberFormater.FormatNumber(bonusPerLevel * GameController.instance.mineRateUI);
        }
        else
        {
            description = LocalizationText.GetText("Damage") + "/" + LocalizationText.GetText("tap") + " (<sprite=1>/ " + LocalizationText.GetText("tap") + "): +<b>" + NumberFormater.FormatNumber(bonusPerLevel * GameController.instance.mineRateUI) + "</b>";
        }
        GameController.instance.IncreaseMineAmount(prevTotalBonus, totalBonus);


    }
    public override void CalculateTotalStats()
    {
        
    }

    // Update is called once per frame
    void Update () {
		
	}
}
