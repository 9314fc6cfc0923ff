/*
 * Central singleton holding every value that makes up a saved game: currencies, experience,
 * counters, settings and per-entity state tables keyed by integer ID. Other components read and
 * write these fields directly through instance. Awake must run before any code touches the tables,
 * because they are created only there.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class GameState : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and null until then.
    /// </summary>
    public static GameState instance { get; private set; }

    /// <summary>
    /// Large amounts that keep growing use double, while counters and settings use float.
    /// </summary>
    public double creditTotal;
    public double currentExp;
    public double expToLevel;
    public double totalCreditCollected;
    public double totalClicks;
    
    public float expPerClick;
    public float playerLevel;
    public float skillPoint;
    public float currentEnergy;
    public float maxEnergy;
    public float totalBuildingBuilt;
    public float maxResPerSecond;
    public float numberOfWins;
    public float maxClick;
    public float artefactParts;
    public float totalArtefactParts;
    public float totalArtefacts;
    public float spaceObjectDestroyed;
    public float shardCollected;
    public float highestZone;
    public float highestPostedZone;
    public float CPSTotal;
    public float musicValue;
    public float soundValue;
    public bool noAdBundle;
    public bool ratedGame;
    

    public string language;
    
    public Dictionary<int, BuildingData> buildingsState;
    public Dictionary<int, SkillState> skillsState;
    public Dictionary<int, ShipModuleState> shipModuleState;
    public Dictionary<int, AchievementState> achievementState;
    public Dictionary<int, LocationData> locationState;
    public Dictionary<int, AbilityState> abilityState;
    public Dictionary<int, ArtefactState> artefactState;
    public Dictionary<int, ImprovementState> improvementState;
    /// <summary>
    /// Compared with the current time when idle earnings are computed, and restamped on every save.
    /// </summary>
    public DateTime lastPlayed;
    public DateTime lastRewardAd;

    // Use this for initialization
    void Awake()
    {
            buildingsState = new Dictionary<int, BuildingData>();
            skillsState = new Dictionary<int, SkillState>();
            achievementState = new Dictionary<int, AchievementState>();
            shipModuleState = new Dictionary<int, ShipModuleState>();
            locationState = new Dictionary<int, LocationData>();
            abilityState = new Dictionary<int, AbilityState>();
            artefactState = new Dictionary<int, ArtefactState>();
            improvementState = new Dictionary<int, ImprovementState>();
            instance = this;
            // Energy starts full, using whatever maxEnergy holds when Awake runs.
            currentEnergy = maxEnergy;
        }
}
