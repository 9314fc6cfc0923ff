/*
 * Skill whose effect lives in Feature components on the same GameObject: RecalculateStats pushes
 * the skill level from GameState.skillsState into each feature and recomputes it, and Review
 * re-renders the text. Description is assigned, not appended, per feature, so it ends up
 * describing only the last feature in featureList.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill : MonoBehaviour {

    public float requiredLevel;
    public float maxSkillLevel;

    public string skillName;
    public string description;
    public string requirement;

    public Sprite skillImage;

    public int skillID;

    public List<Feature> featureList = new List<Feature>();


    public void RecalculateStats()
    {

        if (GameState.instance.skillsState[skillID].level > 0)
        {
            description = string.Empty;
            foreach (Feature feature in featureList)
            {
                description = string.Empty;

                // The float skill level is handed to each feature before its stats are recomputed.
                feature.level = GameState.instance.skillsState[skillID].level;
                feature.RecalculateStats();
                description = feature.description + " (+" + (feature.nextBonus) + "/"+ LocalizationText.GetText("lvl") +")";
            }
        }
        else {
            foreach (Feature feature in featureList)
            {
                description = string.Empty;

                feature.level = GameState.instance.skillsState[skillID].level;
                feature.RecalculateStats();
                description = feature.description + " (+" + (feature.nextBonus) + "/" + LocalizationText.GetText("lvl") + ")";
            }
        }
    }

    /// <summary>
    /// Review leaves feature levels as they are and, when the skill has a level, asks each feature
    /// to refresh through ReView.
    /// </summary>
    public void Review()
    {
        description = string.Empty;
        if (GameState.instance.skillsState[skillID].level > 0)
        {
            description = string.Empty;
            foreach (Feature feature in featureList)
            {
                
                feature.ReView();
                description = feature.description + " (+" + (feature.nextBonus) + "/" + LocalizationText.GetText("lvl") + ")";
            }
        }
        else
        {
            // At level 0 Review skips ReView and only rebuilds the text from each feature's
            // current description.
            foreach (Feature feature in featureList)
            {
                description = string.Empty;

                description = feature.description + " (+" + (feature.nextBonus) + "/" + LocalizationText.GetText("lvl") + ")";
            }
        }
    }

    // Use this for initialization
    void Start () {
        Feature[] features = GetComponents<Feature>();
        foreach (Feature feature in features)
        {
            featureList.Add(feature);
        }
        foreach (Feature feature in featureList) {
            // Provisional text until RecalculateStats below rebuilds it.
            description = feature.description + " (+" + (feature.nextBonus) + "/" + LocalizationText.GetText("lvl") + ")";
        }
        RecalculateStats();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

[System.Serializable]
public class SkillState
{
    /// <summary>
    /// A float level, matching ShipModuleState.
    /// </summary>
    public float level;
    public bool active;
    public bool available;
}
