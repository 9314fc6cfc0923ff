/*
 * Artefact component. It collects the Feature components on its GameObject, sets each one's level
 * from the artefact's stored level, and builds a description that adds a per-level bonus suffix to
 * each feature's text. Its price grows linearly with level, unlike buildings.
 * GameController.RecalculateStats calls RecalculateStats, and ArtefactsController charges
 * currentPrice when an artefact is improved.
 */
using System.Collections.Generic;
using UnityEngine;

public class Artefact : MonoBehaviour
{
    public List<Feature> featureList = new List<Feature>();
    public float startPrice;
    public float currentPrice;
    public string artefactName;
    public string description;
    public Sprite artefactImage;
    public int artefactID;
    
    public void RecalculateStats()
    {
        // Linear price: startPrice 10 at level 3 costs 30, and an artefact not yet owned (level 0)
        // has price 0.
        currentPrice = startPrice * GameState.instance.artefactState[artefactID].artefactLevel;
        description = string.Empty;
        foreach (Feature _feature in featureList)
        {
            _feature.level = GameState.instance.artefactState[artefactID].artefactLevel;
            _feature.RecalculateStats();

            // With one feature the text is replaced, giving "text (+bonus/" plus the localized lvl
            // word and ")"; with several, each entry ends in a newline and the last newline is
            // trimmed after the loop.
            if (featureList.Count <= 1)
            {
                description = _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")";
                
            }
            if (featureList.Count > 1)
            {
                description = description + _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")" + System.Environment.NewLine;
                
            }
        }
        
        description = description.TrimEnd('\r', '\n');
    }

    /// <summary>
    /// Uses the same text format as RecalculateStats but goes through each feature's ReView and
    /// leaves levels and price as they are.
    /// </summary>
    public void Review()
    {
        description = string.Empty;
        foreach (Feature _feature in featureList)
        {
            _feature.ReView();
            if (featureList.Count <= 1)
            {
                description = _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")";
               
            }
             if (featureList.Count > 1)
            {
                description = description + _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")" + System.Environment.NewLine;
                
            }
        }
        
    }

    /// <summary>
    /// Builds a first description from the features, then RecalculateStats rebuilds it together
    /// with price and feature values.
    /// </summary>
    private void Start()
    {
       foreach(Feature _feature in GetComponents<Feature>()) featureList.Add(_feature);

        foreach(Feature _feature in featureList)
        {
            _feature.level = GameState.instance.artefactState[artefactID].artefactLevel;

            description = _feature.description + " (+" + _feature.nextBonus
                    + "/" + LocalizationText.GetText("lvl") + ")";
            if (featureList.Count > 1)
            {
                description = description + System.Environment.NewLine;

            }

            description.ToString().TrimEnd('\r', '\n');
            _feature.RecalculateStats();
           
        }

        RecalculateStats();
    }
   

    void Update()
    {
        
    }
}
