/*
 * Improvement that, once levelled, multiplies the bonusRate of the MinePerSecond component on the
 * building named by its Improvement buildingID. The text shows the rate as a percentage either
 * way.
 */
using UnityEngine;

public class IncreaseBuildingMPS : Feature {

    public float rate;

    // Use this for initialization
    void Start () {
		
	}
	
    public override void RecalculateStats()
    {
        if (level > 0)
        {

            Improvement improvementInfo = gameObject.GetComponent<Improvement>();
            MinePerSecond building = GameController.instance.buildingsDict[improvementInfo.buildingID].GetComponent<MinePerSecond>();
            // The rate multiplies rather than adds, so rates compound: two improvements of 0.1
            // give 1.21 times the existing value.
            building.bonusRate = building.bonusRate * (1 + rate);

            description = LocalizationText.GetText("ModuleDps") + " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatPercent(rate) + "</b>";

        }
        else
        {
            description = LocalizationText.GetText("ModuleDps") + " (<sprite=1>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatPercent(rate) + "</b>";
        }


    }

    // Update is called once per frame
    void Update () {
		
	}
}
