/*
 * Building component. It collects its Feature components and derives its price from the number
 * built through GameController.CalculateCost. Each recalculation also recalculates the building's
 * improvements before its features. Once at least one is built, description shows one feature's
 * text with a per-level bonus suffix; while none is built, it joins the plain feature texts.
 */
using System.Collections.Generic;
using UnityEngine;

public class Building : MonoBehaviour
{
    public List<Feature> featureList = new List<Feature>();
    public Dictionary<int, Improvement> improvementDict = new Dictionary<int, Improvement>();
    public float startPrice;
    public float currentPrice;
    public string buildingName;
    public string description;
    public string nextBonus;
    public Sprite buildingImage;
    public int buildingID;

    public void RecalculateStats()
    {
        // Price grows by 10 % per building owned: startPrice 50 with 2 built costs 50 × 1.21 =
        // 60.5.
        currentPrice = GameController.instance.CalculateCost(startPrice, GameState.instance.buildingsState[buildingID].numberBuild);
        if (GameState.instance.buildingsState[buildingID].numberBuild > 0)
        {
            description = string.Empty;
            // Improvements are recalculated in both branches, always before the features.
            foreach (KeyValuePair<int, Improvement> improvement in improvementDict)
            {
                improvement.Value.RecalculateStats();
            }
            foreach (Feature _feature in featureList)
            {
                // Reset inside the loop, so only the last feature's text and bonus suffix remain.
                description = string.Empty;
                _feature.level = GameState.instance.buildingsState[buildingID].numberBuild;
                _feature.RecalculateStats();
                description = _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")";
            }
        }

        else
        {
            foreach (KeyValuePair<int, Improvement> improvement in improvementDict)
            {
                improvement.Value.RecalculateStats();
            }
            description = string.Empty;
            foreach (Feature _feature in featureList)
            {
                _feature.level = GameState.instance.buildingsState[buildingID].numberBuild;
                _feature.RecalculateStats();
                
                    description = description + _feature.description;
                
            }
        }
    }



    /// <summary>
    /// Refreshes the text through ReView in the same two formats as RecalculateStats, leaving
    /// levels and price untouched.
    /// </summary>
    public void Review()
    {
        description = string.Empty;
        if (GameState.instance.buildingsState[buildingID].numberBuild > 0)
        {
            foreach (Feature _feature in featureList)
            {

                _feature.ReView();
                description = _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")";
                
            }


        }
        else
        {
            foreach (Feature _feature in featureList)
            {

                _feature.ReView();

                
                    description = description + _feature.description;
                
            }
        }
    }

    /// <summary>
    /// Runs after GameController.Awake has added this building's state entry. The loop after the
    /// recalculation leaves description as the last feature's plain text until the next
    /// recalculation.
    /// </summary>
    void Start()
    {
        foreach (Feature _feature in GetComponents<Feature>()) featureList.Add(_feature);

        RecalculateStats();

        foreach (Feature _feature in featureList)
        {
            this.description = _feature.description;
        }
        
    }
}
