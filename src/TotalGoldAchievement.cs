/*
 * Achievement whose next level unlocks once GameState.totalCreditCollected reaches the threshold
 * listed for the current achievement level.
 */
using UnityEngine;


public class TotalGoldAchievement : Achievement
{
    public float [] totalgoldRequired;


    void Start()
    {
        OnStart();
    }

    void Update()
    {
        // The stored level indexes totalgoldRequired, so the array needs an entry for every level
        // the achievement can hold.
        if(GameState.instance.totalCreditCollected >= totalgoldRequired[GameState.instance.achievementState[id].level])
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
                requirementAchievement = NumberFormater.FormatNumber(GameState.instance.totalCreditCollected).ToString() + "/" + NumberFormater.FormatNumber(totalgoldRequired[GameState.instance.achievementState[id].level]).ToString();
            }
           
        }
        // While locked, progress is rebuilt every frame as collected/required, with both numbers
        // passed through NumberFormater.FormatNumber rather than printed raw as in the other
        // achievements.
        if (upgradeAvailable == false)
        {
            requirementAchievement = NumberFormater.FormatNumber(GameState.instance.totalCreditCollected).ToString() + "/" + NumberFormater.FormatNumber(totalgoldRequired[GameState.instance.achievementState[id].level]).ToString();
        }

    }
}
