/*
 * Central economy hub. Awake indexes the children of the buildings, skills, achievements, ship
 * modules, abilities and artefacts containers by ID and creates a matching state entry for each in
 * GameState. RecalculateStats resets every aggregate bonus to its base, then has each building,
 * module, artefact, achievement and skill recalculate; the Increase methods add or multiply
 * bonuses into those aggregates. The purchase methods change GameState first, then recalculate and
 * refresh menus. Update turns the aggregates into timed credit, planet damage and energy ticks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other components can use it from their Start onward.
    /// </summary>
    public static GameController instance { get; private set; }

    #region Variable
    public GameObject buildings;
    /// <summary>
    /// Maps buildingID to the building's GameObject; filled in Awake, so IDs must be unique among
    /// the children of buildings.
    /// </summary>
    public Dictionary<int, GameObject> buildingsDict;
    public GameObject skills;
    public Dictionary<int, GameObject> skillsDict;
    public GameObject achivements;
    public Dictionary<int, GameObject> achievementDict;
    public GameObject loadCanvas;
    public GameObject shipModules;
    public Dictionary<int, GameObject> shipModuleDict;
    public GameObject abilities;
    public GameObject artefacts;
    public Dictionary<int, GameObject> artefactDict;
    /// <summary>
    /// Maps the global improvementID to its GameObject across all buildings, while each Building
    /// keeps its own map by localID.
    /// </summary>
    public Dictionary<int, GameObject> improvementDict;
    public double mineAmount;
    public double mineAmountTotal;
    public double minePerSecondAmount;
    public double minePerSecondAmountTotal;
    public double creditPerSecondAmount;
    public double creditPerSecondTotal;
    public float minePerSecondRate;
    public float mineRateBonuscpsTransfer;
    public float mpsTransfer;
    public float mineRateUI;
    public float minePerSecondRateUI;
    public float creditRateUI;
    public float creditPerSecondRate;
    public float timeBonus;
    public float numberShards;
    public float mineRateBonus;
    public float cpsTransfer;
    public float energyRegen;
    public float baseEnergyRegen;
    public float energyRegenTotal;
    public float baseEnergy;
    public float totalEnergyBonus;
    /// <summary>
    /// Number of ticks per unit of mineRate; Update divides every per-second amount by it on each
    /// tick.
    /// </summary>
    public float updateRate;
    /// <summary>
    /// Time at which Update performs its next tick.
    /// </summary>
    public float nextResMine;
    /// <summary>
    /// With updateRate this sets the tick spacing to mineRate / updateRate seconds;
    /// RecalculateStats resets it to 1.
    /// </summary>
    public float mineRate;
    public float clickToShow;
    #endregion

    #region Methods
    public void RecalculateStats()
    {
        
        // The reset must come first: the Increase methods only add to or multiply these fields, so
        // without it every bonus would stack again on each call.
        mineAmount = 1;
        minePerSecondAmount = 0;
        minePerSecondRate = 1;
        mineRateBonus = 1;
        mineRate = 1;
        creditPerSecondRate = 1;
        baseEnergy = 100;
        cpsTransfer = 0;
        mpsTransfer = 0;
        totalEnergyBonus = 0;
        energyRegen = 0;
        // Max energy is held at the base until all bonuses are gathered, then raised at the end.
        GameState.instance.maxEnergy = baseEnergy;
        baseEnergyRegen = 0.1f;
        timeBonus = 0;
        creditPerSecondAmount = 0;
        numberShards = 0;
        LevelController.instance.RecalculateEXPToLevel();


        // Buildings go first, and each one also recalculates its improvements.
        foreach (KeyValuePair<int, GameObject> building in buildingsDict)
        {
            Building _building = building.Value.GetComponent<Building>();
            _building.RecalculateStats();
        }

        foreach (KeyValuePair<int, GameObject> module in shipModuleDict)
        {
            ShipModule _module = module.Value.GetComponent<ShipModule>();
            _module.RecalculateStats();

        }

        foreach (KeyValuePair<int, GameObject> artefact in artefactDict)
        {
            Artefact _artefact = artefact.Value.GetComponent<Artefact>();
            _artefact.RecalculateStats();

        }

        foreach (KeyValuePair<int, GameObject> achievement in achievementDict)
        {
            Achievement _achievement = achievement.Value.GetComponent<Achievement>();
            _achievement.RecalculateStats();

        }

        foreach (KeyValuePair<int, GameObject> skill in skillsDict)
        {
            Skill _skill = skill.Value.GetComponent<Skill>();
            _skill.RecalculateStats();

        }
        // totalEnergyBonus is complete only after every loop above, so max energy and the UI
        // copies of the rates are set last.
        GameState.instance.maxEnergy = baseEnergy + totalEnergyBonus;
        mineRateUI = mineRateBonus;
        minePerSecondRateUI = minePerSecondRate;
        creditRateUI = creditPerSecondRate;
    }

    /// <summary>
    /// Additive from 1 after the reset: bonuses 2 and 3 give 6. Only the new value is used.
    /// </summary>
    public void IncreaseMineAmount(double mineBonusOld, double mineBonusNew)
    {
        mineAmount += mineBonusNew;
    }

    /// <summary>
    /// Multiplicative from 1: bonuses 0.5 and 0.2 give 1 × 1.5 × 1.2 = 1.8.
    /// </summary>
    public void IncreaseMineRateBonus(float mineRateBonusOld, float mineRateBonusNew)
    {
        mineRateBonus *= (1 + mineRateBonusNew);
    }

    /// <summary>
    /// Additive from 0 after the reset.
    /// </summary>
    public void IncreaseMinePerSecondAmount(double minePerSecondBonusOld, double minePerSecondBonusNew)
    {
        minePerSecondAmount += minePerSecondBonusNew;
    }

    /// <summary>
    /// Multiplicative from 1, like the mine rate bonus.
    /// </summary>
    public void IncreaseMinePerSecondRate(float minePerSecondRateBonusOld, float minePerSecondRateBonusNew)
    {
        minePerSecondRate = minePerSecondRate * (1 + minePerSecondRateBonusNew);
    }

    /// <summary>
    /// Additive from 0 after the reset.
    /// </summary>
    public void InreaseCreditPerSecondAmount(double creditPerSecondBonusOld, double creditPerSecondBonusNew)
    {
        creditPerSecondAmount += creditPerSecondBonusNew;
    }
    /// <summary>
    /// Multiplicative from 1: bonuses 0.1 and 0.1 give 1.21.
    /// </summary>
    public void InreaseCreditPerSecondAmountRate(float creditPerSecondRateBonusOld, float creditPerSecondNew)
    {
        creditPerSecondRate = creditPerSecondRate * (1 + creditPerSecondNew);
    }
    /// <summary>
    /// Adds to totalEnergyBonus, which RecalculateStats adds to baseEnergy at its end.
    /// </summary>
    public void IncreaseMaxEnergy(float maxEnergyBonusOld, float maxEenrgyBonusNew)
    {
        totalEnergyBonus += maxEenrgyBonusNew;
    }

    /// <summary>
    /// Added to baseEnergyRegen in Update to give the regeneration per second.
    /// </summary>
    public void IncreaseEnergyRegen(float energyRegenBonusOld, float energyRegenBonusNew)
    {
        energyRegen += energyRegenBonusNew;
    }

    /// <summary>
    /// Additive from 0 after the reset.
    /// </summary>
    public void IncreaseTimeBonus(float timeBonusOld, float timeBonusNew)
    {
        timeBonus += timeBonusNew;
    }

    /// <summary>
    /// Additive from 0 after the reset.
    /// </summary>
    public void IncreaseShardsNumber(float shardBonusOld, float totalBonus)
    {
        numberShards += totalBonus;
    }

    /// <summary>
    /// Overwrites instead of adding, so the last call in a recalculation decides the share of
    /// minePerSecondAmountTotal that Update adds to mineAmountTotal.
    /// </summary>
    public void IncreaseMPSTransfer(float mineBonusOld, float totalBonus)
    {
        mpsTransfer = totalBonus;
    }
    /// <summary>
    /// Overwrites instead of adding; it sets the share of creditPerSecondTotal that Update adds to
    /// mineAmountTotal.
    /// </summary>
    public void IncreaseCPSTransfer(float mineBonusOld, float totalBonus)
    {
        cpsTransfer = totalBonus;
    }

    /// <summary>
    /// Exponential pricing, startPrice × 1.1^level: 100 at level 2 gives 121, and level 0 returns
    /// startPrice.
    /// </summary>
    public float CalculateCost(float startPrice, float currentLevel)
    {
        float newCost = startPrice * Mathf.Pow(1.1f, currentLevel);
        return newCost;
    }

    /// <summary>
    /// Spends one point only if the player level meets the skill's requirement, the skill is below
    /// its max level and a point remains; the recalculation and menu refresh run even when nothing
    /// was spent.
    /// </summary>
    public void AllocateSkillPoint(int skillID)
    {
        Skill _skill = instance.skillsDict[skillID].GetComponent<Skill>();
        if (GameState.instance.playerLevel >= _skill.requiredLevel && GameState.instance.skillsState[skillID].level < _skill.maxSkillLevel
            && GameState.instance.skillPoint > 0)
        {
            GameState.instance.skillsState[skillID].level += 1;
            GameState.instance.skillPoint -= 1;
        }
        RecalculateStats();
        Menu skillMenu = UiController.instance.menuDict[3].GetComponent<Menu>();
        skillMenu.ReView();
        UiController.instance.menuDict[2].GetComponent<Menu>().ReView();
        UiController.instance.menuDict[1].GetComponent<Menu>().ReView();
        UiController.instance.menuDict[5].GetComponent<Menu>().ReView();
    }

    /// <summary>
    /// The price check uses currentPrice from the last recalculation; RecalculateStats then raises
    /// it through CalculateCost for the new count.
    /// </summary>
    public void Build(int bID)
    {
        Building _building = buildingsDict[bID].GetComponent<Building>();
        if (GameState.instance.creditTotal >= _building.currentPrice)
        {
            GameState.instance.buildingsState[bID].numberBuild += 1;
            GameState.instance.creditTotal -= _building.currentPrice;
        }
        RecalculateStats();
        Menu skillMenu = UiController.instance.menuDict[3].GetComponent<Menu>();
        skillMenu.ReView();
        UiController.instance.menuDict[2].GetComponent<Menu>().ReView();
        UiController.instance.menuDict[1].GetComponent<Menu>().ReView();
        UiController.instance.menuDict[5].GetComponent<Menu>().ReView();
    }

    /// <summary>
    /// The level &lt; 1 check makes each improvement a single purchase.
    /// </summary>
    public void BuyImprovement(int improvementID)
    {
        Improvement _improvement = improvementDict[improvementID].GetComponent<Improvement>();
        
        if (GameState.instance.creditTotal >= _improvement.currentPrice && GameState.instance.improvementState[improvementID].level < 1)
        {
            GameState.instance.improvementState[improvementID].level += 1;
            GameState.instance.creditTotal -= _improvement.currentPrice;
        }
        RecalculateStats();
        Menu skillMenu = UiController.instance.menuDict[3].GetComponent<Menu>();
        skillMenu.ReView();
        UiController.instance.menuDict[2].GetComponent<Menu>().ReView();
        UiController.instance.menuDict[1].GetComponent<Menu>().ReView();
        UiController.instance.menuDict[5].GetComponent<Menu>().ReView();
    }

   /// <summary>
   /// Unlike the other purchases, this refreshes only menu 2.
   /// </summary>
   public void BuyModule(int moduleID)
    {
        ShipModule _module = shipModuleDict[moduleID].GetComponent<ShipModule>();

        if(GameState.instance.creditTotal >= _module.currentPrice)
        {
            GameState.instance.shipModuleState[moduleID].moduleLevel +=1;
            GameState.instance.creditTotal -= _module.currentPrice;
        }
        RecalculateStats();
        Menu shipModuleMenu = UiController.instance.menuDict[2].GetComponent<Menu>();
        shipModuleMenu.ReView();
    }

    /// <summary>
    /// Raises the level only when the achievement's own Update has set upgradeAvailable and
    /// maxLevel isn't reached; on the next frame that Update compares against the next threshold.
    /// </summary>
    public void CollectAchievement(int achievementID)
    {
        Achievement _achievement = achievementDict[achievementID].GetComponent<Achievement>();
        if (_achievement.upgradeAvailable == true && GameState.instance.achievementState[achievementID].level < _achievement.maxLevel)
        {
            GameState.instance.achievementState[achievementID].level += 1;
        }
        RecalculateStats();
        
    }

    /// <summary>
    /// Starts a new run. It clears credits, building counts, module levels, improvement levels and
    /// each location's max player level, and leaves skill, achievement and artefact state as they
    /// are. It then recalculates, clamps energy, counts the win and saves.
    /// </summary>
    public void NextGalaxy()
    {

        GameState.instance.locationState[0].maxLevel = 1;
        LocationController.instance.locationsDict[LocationController.instance.currentLocation].currentLevel = 1;
        LocationController.instance.InvokeSpaceObject();
        GameState.instance.creditTotal = 0;
        foreach (KeyValuePair<int, BuildingData> building in GameState.instance.buildingsState)
        {

            building.Value.numberBuild = 0;
           
        }
        foreach (KeyValuePair<int, ShipModuleState> shipModule in GameState.instance.shipModuleState)
        {
            // Module 0 keeps its animation; every other module's animation is deactivated along
            // with its level.
            if (shipModule.Key != 0)
            {
                shipModule.Value.moduleLevel = 0;
                ShipController.instance.animations[shipModule.Key].activated = false;
                ShipController.instance.animations[shipModule.Key].transform.gameObject.SetActive(false);
            }
            else
            {
                shipModule.Value.moduleLevel = 0;
            }
        }

        foreach (KeyValuePair<int, LocationData> location in GameState.instance.locationState)
        {
            location.Value.playerMaxLevel = 1;
        }
        foreach (KeyValuePair<int, ImprovementState> improvement in GameState.instance.improvementState)
        {
            improvement.Value.level = 0;
        }
        RecalculateStats();

        RecalculateStats();
        // Max energy may have dropped with the lost bonuses, so current energy is clamped to it.
        if (GameState.instance.currentEnergy > GameState.instance.maxEnergy)
        {
            GameState.instance.currentEnergy = GameState.instance.maxEnergy;
        }
        GameState.instance.numberOfWins += 1;
        SaveLoad.saveGameState();
        UiController.instance.changeGalaxy.SetActive(false);
    }

    #endregion

    #region Unity Methods
    /// <summary>
    /// Awake runs before any Start, so the state entries added here exist when the building,
    /// improvement and achievement components read GameState in their Start.
    /// </summary>
    private void Awake()
    {
        buildingsDict = new Dictionary<int, GameObject>();
        skillsDict = new Dictionary<int, GameObject>();
        achievementDict = new Dictionary<int, GameObject>();
        shipModuleDict = new Dictionary<int, GameObject>();
        artefactDict = new Dictionary<int, GameObject>();
        improvementDict = new Dictionary<int, GameObject>();
        instance = this;


        foreach (Transform building in buildings.transform)
        {

            Building _building = building.gameObject.GetComponent<Building>();
            // Dictionary.Add throws on a duplicate ID, both here and in the GameState maps.
            buildingsDict.Add(_building.buildingID, building.gameObject);
            BuildingData _buildingData = new BuildingData();
            GameState.instance.buildingsState.Add(_building.buildingID, _buildingData);
            // Every child of a building is treated as an improvement and must carry an Improvement
            // component.
            foreach(Transform improvements in building.transform)
            {
                Improvement _improvememt = improvements.gameObject.GetComponent<Improvement>();
                _building.improvementDict.Add(_improvememt.localID, _improvememt);
                improvementDict.Add(_improvememt.improvementID, improvements.gameObject);
                ImprovementState _improvementData = new ImprovementState();
                GameState.instance.improvementState.Add(_improvememt.improvementID, _improvementData);
            }
           
        }

        foreach (Transform skill in skills.transform)
        {
            Skill _skill = skill.gameObject.GetComponent<Skill>();
            skillsDict.Add(_skill.skillID, skill.gameObject);
            SkillState _skillData = new SkillState();
            GameState.instance.skillsState.Add(_skill.skillID, _skillData);
        }
       
        foreach (Transform achievement in achivements.transform)
        {
            Achievement _achievement = achievement.gameObject.GetComponent<Achievement>();
            achievementDict.Add(_achievement.id, achievement.gameObject);
            AchievementState _achievementData = new AchievementState();
            GameState.instance.achievementState.Add(_achievement.id, _achievementData);
        }

        foreach(Transform shipModule in shipModules.transform)
        {
            ShipModule _shipModule  = shipModule.gameObject.GetComponent<ShipModule>();
            shipModuleDict.Add(_shipModule.shipModuleID, shipModule.gameObject);
            ShipModuleState _shipModuleData = new ShipModuleState();
            GameState.instance.shipModuleState.Add(_shipModule.shipModuleID, _shipModuleData);
        }

        foreach (Transform ability in abilities.transform)
        {
            // Children without an Ability component are skipped; abilities get only a state entry
            // and no lookup map.
            if( ability.GetComponent<Ability>() != null)
            {
                Ability _ability = ability.gameObject.GetComponent<Ability>();
                AbilityState _abilityData = new AbilityState();
                GameState.instance.abilityState.Add(_ability.abilityID, _abilityData);
            }
           
        }

        foreach (Transform artefact in artefacts.transform)
        {
            Artefact _artefact = artefact.gameObject.GetComponent<Artefact>();
            artefactDict.Add(_artefact.artefactID, artefact.gameObject);
            ArtefactState _artefactData = new ArtefactState();
            GameState.instance.artefactState.Add(_artefact.artefactID, _artefactData);
        }

    }
    /// <summary>
    /// The first tick comes 0.1 s after start. Idle earnings are computed only after the first
    /// recalculation has set the rates.
    /// </summary>
    void Start()
    {
        nextResMine = Time.time + 0.1f;
        RecalculateStats();
        IdleFarming.instance.CalculateIdleCredits();
    }

    /// <summary>
    /// At most one tick runs per frame, and only once the scheduled time has passed.
    /// </summary>
    void Update()
    {
        if (Time.time > nextResMine)
        {
           
            // Per-second totals are amount × rate: 20 × 1.5 gives 30.
            minePerSecondAmountTotal = minePerSecondAmount * minePerSecondRate;
            creditPerSecondTotal = creditPerSecondAmount * creditPerSecondRate;
            // Example: mineAmount 3 × bonus 1.5, plus 10 mined per second × 0.1 transfer, plus no
            // credit transfer, gives 5.5.
            mineAmountTotal = mineAmount * mineRateBonus + minePerSecondAmountTotal * mpsTransfer + creditPerSecondTotal * cpsTransfer;
            energyRegenTotal = baseEnergyRegen + energyRegen;
            GameState.instance.maxEnergy = baseEnergy + totalEnergyBonus;
            // Each tick pays one updateRate-th of the per-second credit. With mineRate 1 and
            // updateRate 10, ticks are 0.1 s apart, so 30 per second arrives as 3 per tick.
            GameState.instance.creditTotal += creditPerSecondTotal / updateRate;
            GameState.instance.totalCreditCollected += creditPerSecondTotal / updateRate;
            // Passive mining damages a planet only while a main target exists.
            if(LocationController.instance.mainTarget != null)
            {
                Planet _planet = LocationController.instance.mainTarget.GetComponent<Planet>();
                _planet.currentHP -= minePerSecondAmountTotal / updateRate;
            }
           

            // Regeneration is clamped so energy never passes maxEnergy.
            if (GameState.instance.currentEnergy < GameState.instance.maxEnergy)
            {
                GameState.instance.currentEnergy += energyRegenTotal / updateRate;
               
                if (GameState.instance.currentEnergy > GameState.instance.maxEnergy)
                {
                    GameState.instance.currentEnergy = GameState.instance.maxEnergy;
                }
            }
            // Advancing from the previous deadline rather than from Time.time keeps the average
            // rate steady; after a long frame, the missed ticks run one per frame until they catch
            // up.
            nextResMine += (mineRate/updateRate);
        }

    }

    
    #endregion
}
