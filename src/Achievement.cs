/*
 * Base component for achievements. It gathers the Feature components on its own GameObject, pushes
 * the achievement's stored level from GameState into each feature, and rebuilds description by
 * joining the features' texts. Subclasses call OnStart from their Start and decide
 * upgradeAvailable in their Update. GameController.RecalculateStats calls RecalculateStats on
 * every achievement whenever stats change.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievement : MonoBehaviour
{
    public float maxLevel;
    public bool upgradeAvailable;
    public List<Feature> featureList = new List<Feature>();
    public int id;
    public string nameAchievement;
    public string description;
    public string requirementAchievement;
    public Sprite image;

    /// <summary>
    /// Each feature gets the level stored under this id, so GameState.achievementState must already
    /// hold an entry for it.
    /// </summary>
    public void RecalculateStats()
    {
        description = string.Empty;

        foreach (Feature _feature in featureList)
        {
            _feature.level = GameState.instance.achievementState[id].level; //___________________Set feature level
            _feature.RecalculateStats(); //___________________________________________________Recalculate stats of feature

                description = description + _feature.description;
          
        }
    }



    /// <summary>
    /// Rebuilds the text through each feature's ReView without pushing the stored level into the
    /// features.
    /// </summary>
    public void Review()
    {
        description = string.Empty;

        foreach (Feature _feature in featureList)
        {
            _feature.ReView(); //___________________________________________________Recalculate stats of feature

            description = description + _feature.description;

        }
    }

    /// <summary>
    /// Appends to featureList, so it must run only once per object; the text joined here is cleared
    /// and rebuilt by the RecalculateStats call at the end.
    /// </summary>
    public void OnStart()
    {
        foreach (Feature _feature in GetComponents<Feature>()) featureList.Add(_feature);

        foreach (Feature _feature in featureList)
        {
            description = description + _feature.description;
        }

        RecalculateStats();
    }

    void Start()
    {
        
    }

    void Update()
    {
        
       
    }
}
