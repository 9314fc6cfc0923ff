/*
 * Building improvement. It collects its Feature components, sets their level from the stored
 * improvement state and joins their texts into description. GameController.BuyImprovement charges
 * currentPrice and caps the level at 1, so features see only 0 or 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class Improvement : MonoBehaviour
{
    public List<Feature> featureList = new List<Feature>();
    public float requiredBuildingLevel;
    public float startPrice;
    public float currentPrice;
    public bool available;
    public string improvmentName;
    public string description;
    public Sprite improvementImage;
    public int improvementID;
    public int buildingID;
    public int localID;

    /// <summary>
    /// Virtual, so subclasses can replace it; Building.RecalculateStats calls it for each of the
    /// building's improvements.
    /// </summary>
    public virtual void RecalculateStats()
    {
        description = string.Empty;
        foreach (Feature _feature in featureList)
        {
            _feature.level = GameState.instance.improvementState[improvementID].level; //___________________Set feature level
            _feature.RecalculateStats(); //___________________________________________________Recalculate stats of feature
           
            description += _feature.description;
        }

    }



    void Start()
    {
        // The price is set to startPrice here, and the recalculation shown leaves it unchanged.
        currentPrice = startPrice;
        foreach (Feature _feature in GetComponents<Feature>()) featureList.Add(_feature);
        RecalculateStats();

    }
}
