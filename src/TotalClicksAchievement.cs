/*
 * Achievement whose next level unlocks once GameState.totalClicks reaches the threshold listed for
 * the current achievement level.
 */
using UnityEngine;


public class TotalClicksAchievement : Achievement
{
    public float [] clicksRequired;


    void Start()
    {
        OnStart();
    }

    void Update()
    {
        // The stored level indexes clicksRequired, so the array needs an entry for every level the
        // achievement can hold.
        if(GameState.instance.totalClicks >= clicksRequired[GameState.instance.achievementState[id].level])
        {
            if(upgradeAvailable == false)
            {
                // Only the change from false to true sets the ready text and refreshes menu 6.
                upgradeAvailable = true;
                requirementAchievement = LocalizationText.GetText("upgrade_ready");
                Menu achivMenu = UiController.instance.menuDict[6].GetComponent<Menu>();
                achivMenu.ReView();
            }
            
        }
        else
        {
            if(upgradeAvailable == true)
            {
                upgradeAvailable = false;
                requirementAchievement = GameState.instance.totalClicks.ToString() + "/" + clicksRequired[GameState.instance.achievementState[id].level].ToString();
            }
           
        }
        // While locked, progress is rebuilt every frame as clicks/required: thresholds {100, 1000}
        // at level 0 with 40 clicks show "40/100".
        if (upgradeAvailable == false)
        {
            requirementAchievement = GameState.instance.totalClicks.ToString() + "/" + clicksRequired[GameState.instance.achievementState[id].level].ToString();
        }

    }
}
