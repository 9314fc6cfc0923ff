/*
 * Achievement whose next level unlocks once GameState.spaceObjectDestroyed reaches the threshold
 * listed for the current achievement level.
 */
using UnityEngine;

public class SpaceObjectDestroyed : Achievement
{
    public float[] objectDestroyed;
    public static float interestRate;

    void Start()
    {
        OnStart();
    }

    void Update()
    {
        // The stored level indexes objectDestroyed, so the array needs an entry for every level
        // the achievement can hold.
        if(GameState.instance.spaceObjectDestroyed >= objectDestroyed[GameState.instance.achievementState[id].level])
        {
           if(upgradeAvailable == false)
            {
                // Only the change from false to true sets the ready text and refreshes menu 6, so
                // the menu isn't redrawn every frame.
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
                requirementAchievement = GameState.instance.spaceObjectDestroyed.ToString() + "/" + 
                                          objectDestroyed[GameState.instance.achievementState[id].level].ToString();
            }
        }
        // While locked, progress is rebuilt every frame as destroyed/required: thresholds {100,
        // 500} at level 1 with 230 destroyed show "230/500".
        if (upgradeAvailable == false)
        {
            requirementAchievement = GameState.instance.spaceObjectDestroyed.ToString() + "/" +
                                          objectDestroyed[GameState.instance.achievementState[id].level].ToString();
        }

    }
}
