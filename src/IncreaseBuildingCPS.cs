/*
 * Improvement that, once levelled, multiplies the bonusRate of the CreditPerSecond building named
 * by its Improvement buildingID. That building's next RecalculateStats then yields more credits
 * per second.
 */
using UnityEngine;

public class IncreaseBuildingCPS : Feature {

    public float rate;

	// Use this for initialization
	void Start () {
		
	}
	
	public override void RecalculateStats()
    {
        if (level > 0)
        {

            Improvement improvementInfo = gameObject.GetComponent<Improvement>();
            CreditPerSecond building = GameController.instance.buildingsDict[improvementInfo.buildingID].GetComponent<CreditPerSecond>();
            // The multipliers compound, so two improvements of rate 0.1 give 1.21. This must run
            // before the building recalculates, because the building then resets bonusRate to 1.
            building.bonusRate = building.bonusRate * (1 + rate);

            description = LocalizationText.GetText("ModuleCPS") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatPercent(rate) + "</b>";
        }
        else
        {
            description = LocalizationText.GetText("ModuleCPS") + " (<sprite=0>/ " + LocalizationText.GetText("sec") + "): +<b>" + NumberFormater.FormatPercent(rate) + "</b>";
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
