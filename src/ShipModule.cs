/*
 * Purchasable ship module: RecalculateStats reads the level from GameState, computes the price,
 * pushes the level into each Feature component on the same GameObject and joins their
 * descriptions, while Review only re-renders the text. shipModuleID indexes both
 * GameState.shipModuleState and ShipController.animations, so a module and its animation must
 * share the same id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipModule : MonoBehaviour {

    public float startPrice;
    public float currentPrice;
    public string shipmoduleName;
    public string description;

    public Sprite shipModuleImage;

    public int shipModuleID;

    public List<Feature> featureList = new List<Feature>();

    public virtual void RecalculateStats()
    {
        // moduleLevel is a float, so level / 3 is not truncated: startPrice 10 gives 10 at level 0
        // and 100 at level 3.
        currentPrice = Mathf.Pow(startPrice,((GameState.instance.shipModuleState[shipModuleID].moduleLevel/3)+1));
        if (GameState.instance.shipModuleState[shipModuleID].moduleLevel > 0)
        {
            description = string.Empty;
            // The animation is activated once, on the first recalculation at level 1 or more.
            if (!ShipController.instance.animations[shipModuleID].activated)
            {
                ShipController.instance.animations[shipModuleID].activateAnimation();
            }
            foreach (Feature feature in featureList)
            {
                feature.level = GameState.instance.shipModuleState[shipModuleID].moduleLevel;
                feature.RecalculateStats();
                // Ability features get no per-level bonus suffix.
                if (feature.ability)
                {
                    description += feature.description;
                }
                else {
                    description += feature.description + " (+" + (feature.nextBonus) + "/"+ LocalizationText.GetText("lvl")+")";
                }
            }
        }
        else
        {
            description = string.Empty;
            foreach (Feature feature in featureList)
            {
                // At level 0 an animation that was activated is shown but stopped.
                if (ShipController.instance.animations[shipModuleID].activated)
                {
                    ShipController.instance.animations[shipModuleID].transform.gameObject.SetActive(true);
                    ShipController.instance.animations[shipModuleID].stopAnimation();
                }
                feature.level = GameState.instance.shipModuleState[shipModuleID].moduleLevel;
                feature.RecalculateStats();
                description += feature.description;
            }
        }
    }

    public void Review()
    {
        description = string.Empty;
        if (GameState.instance.shipModuleState[shipModuleID].moduleLevel > 0)
        {
            foreach (Feature feature in featureList)
            {
                // ReView is called without pushing a new level into the features.
                feature.ReView();
                if (feature.ability)
                {
                    description += feature.description;
                }
                else
                {
                    description += feature.description + " (+" + (feature.nextBonus) + "/" + LocalizationText.GetText("lvl") + ")";
                }
            }
        }
        else
        {
            foreach (Feature feature in featureList)
            {
                feature.ReView();
                description += feature.description;
            }
        }
    }

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start () {
        Feature[] features = GetComponents<Feature>();
        foreach (Feature feature in features)
        {
            featureList.Add(feature);
        }
        foreach (Feature feature in featureList)
        {
            // Both branches of RecalculateStats reset description first, so this text is replaced
            // by the call below.
            description += feature.description;
        }
        RecalculateStats();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

[System.Serializable]
public class ShipModuleState
{
    /// <summary>
    /// Kept as a float, which makes the price exponent above fractional between multiples of 3.
    /// </summary>
    public float moduleLevel;
}
