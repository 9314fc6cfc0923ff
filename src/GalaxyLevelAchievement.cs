/*
 * Achievement whose next level unlocks once the highest player level recorded for location 0
 * reaches the threshold listed for the current achievement level.
 */
using UnityEngine;


public class GalaxyLevelAchievement : Achievement
{
    public float [] galaxyLevelRequired;


    void Start()
    {
        OnStart();
    }

    void Update()
    {
        // The threshold array is indexed by the stored level, so it needs an entry for every level
        // the achievement can hold.
        if(GameState.instance.locationState[0].playerMaxLevel >= galaxyLevelRequired[GameState.instance.achievementState[id].level])
        {
            if(upgradeAvailable == false)
            {
                // Only the change from false to true sets the ready text and refreshes menu 6, so
                // the menu isn't redrawn on every frame.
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
                requirementAchievement = GameState.instance.locationState[0].playerMaxLevel.ToString() + "/" + galaxyLevelRequired[GameState.instance.achievementState[id].level].ToString();
            }
           
        }
        // While locked, the progress text is rebuilt every frame: thresholds {5, 10} at level 0
        // with a max level of 3 show "3/5".
        if (upgradeAvailable == false)
        {
            requirementAchievement = GameState.instance.locationState[0].playerMaxLevel.ToString() + "/" + galaxyLevelRequired[GameState.instance.achievementState[id].level].ToString();
        }

    }
}
