/*
 * Runs the destroy-and-respawn cycle of the current location. Explosion pays out a destroyed
 * planet, unlocks the next level when the highest one is being played, and spawns shards and
 * possibly an artefact. InvokeSpaceObject clears everything and asks the current Location to spawn
 * again. Update restarts the cycle once planets, shards and artefact are all gone, or once a delay
 * after the last explosion has passed. Level and location choices persist through
 * GameState.locationState, whose playerMaxLevel caps how far currentLevel may go.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocationController : MonoBehaviour {

    public static LocationController instance { get; private set; }

    /// <summary>
    /// Kept separately from the activeShards list; the respawn check in Update reads this counter,
    /// not the list.
    /// </summary>
    public int activeShardAmount;
    public int currentPlanetAmount;
    public List<GameObject> activePlanets = new List<GameObject>();
    public List<GameObject> activeShards = new List<GameObject>();
    public Dictionary<int, Location> locationsDict = new Dictionary<int, Location>();
    public int currentLocation;

    public GameObject locations;

    public GameObject mainTarget;

    public bool shardSpawned;
    public string galaxyName;
    public List<string> galaxyList;
    public TextAsset galaxyNames;

    public GameObject artefact;
    public bool artefactActive;

    /// <summary>
    /// Absolute game time, set to now plus delaySpawn on each explosion; after it passes, Update
    /// forces a respawn.
    /// </summary>
    public float timeToSpawnAfterShards;
    public float delaySpawn;

    private int shardAmount;

    public void Explosion()
    {

            // mainTarget must hold the Planet being destroyed.
            Planet planet = mainTarget.GetComponent<Planet>();
            
            SoundController.instance.PlaySingle(SoundController.instance.explosion);
            planet.explosionAnimation.stop();
            planet.explosionAnimation.setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Once);
            planet.explosionAnimation.play();

            GameState.instance.spaceObjectDestroyed++;
            timeToSpawnAfterShards = Time.time + delaySpawn;
            GameState.instance.creditTotal = GameState.instance.creditTotal + planet.planetCreditValue;
            GameState.instance.totalCreditCollected= GameState.instance.totalCreditCollected + planet.planetCreditValue;

            UiController.instance.ShowCreditAmount(planet.planetCreditValue, Camera.main.WorldToScreenPoint(mainTarget.transform.position));

            // Only clearing the highest unlocked level unlocks the next one, updates highestZone
            // for location 0 and awards XP scaled by the level. Replaying a lower level pays only
            // credits.
            if(instance.locationsDict[instance.currentLocation].currentLevel == GameState.instance.locationState[instance.currentLocation].playerMaxLevel)
            {
                GameState.instance.locationState[instance.currentLocation].playerMaxLevel++;
                if (instance.currentLocation == 0 && GameState.instance.highestZone < instance.locationsDict[0].currentLevel)
                {
                    GameState.instance.highestZone = instance.locationsDict[0].currentLevel;
                }
                instance.locationsDict[currentLocation].OnExplosion();
                LevelController.instance.increaseXP(LevelController.instance.baseSpaceObjectExp * instance.locationsDict[instance.currentLocation].currentLevel);
            }
            

            // Shard count is a random amount between the planet's bounds plus
            // GameController.numberShards.
            shardAmount = (int)Random.Range(planet.minShardAmount, planet.maxShardAmount) + (int)GameController.instance.numberShards;
            double value;

            for (int i = 1; i <= shardAmount; i++)
            {
                // Each shard gets an equal share plus 1, truncated to a whole number below 10000:
                // 900 over 3 shards gives 301 each. With zero shards the loop, and its division,
                // never runs.
                if(planet.planetCreditValue < 10000)
                {
                    value = (int)(planet.planetCreditValue / shardAmount + 1);    
                }
                else
                {
                    value = (planet.planetCreditValue / shardAmount + 1);
                }


                StartCoroutine(planet.SpawnShard(value));
            }
            if (planet.artefactPartsToSpawn > 0)
            {
                artefact = GameObject.Instantiate(planet.artefactParts[0]);
                ArtefactSpaceObject artefactTmp = artefact.GetComponent<ArtefactSpaceObject>();
                artefactTmp.artefactPartsAmount = planet.artefactPartsToSpawn;
                // While this is set, Update does not respawn even when the field is empty.
                artefactActive = true;
            }
            instance.currentPlanetAmount--;
            instance.activePlanets.Remove(planet.gameObject);
            planet.DeActivate();
    }


    public void InvokeSpaceObject()
    {
        // A pending artefact is collected before the field is cleared.
        if(artefact != null && artefactActive)
        {
            artefact.GetComponent<ArtefactSpaceObject>().OnClick();
        }
        foreach (GameObject shard in activeShards)
        {
            // Each despawned shard lowers the counter, which is zeroed afterwards in any case.
            activeShardAmount--;
            ObjectPool.Despawn(shard);
            Debug.Log("despawned");
        }
        activePlanets.ForEach(delegate (GameObject planet) {
            activeShards.Remove(planet);
            Planet planetTmp = planet.GetComponent<Planet>();
            planetTmp.DeActivate();
        });
        if (activePlanets.Count > 0)
        {
            // The lists are replaced only after iteration over them has finished.
            activePlanets = new List<GameObject>();
        }
        activeShards = new List<GameObject>();
        if(activeShardAmount != 0)
        {
            activeShardAmount = 0;
        }
        if (currentPlanetAmount > 0)
        {
            currentPlanetAmount = 0;
        }
        // The Location spawns the next object only after the old ones are cleared.
        locationsDict[currentLocation].InvokeSpaceObject();
    }

    public void SelectLocation(int locationID)
    {
        currentLocation = locationID;
        // Switching location always starts at the highest level unlocked there.
        instance.locationsDict[instance.currentLocation].currentLevel = GameState.instance.locationState[instance.currentLocation].playerMaxLevel;
        UiController.instance.closeSubMenus();
        UiController.instance.TimerShow(false);
        InvokeSpaceObject();
    }

    public void SelectLevel(float Level)
    {
        // Moves up only while below the unlocked maximum, and down only while above level 1.
        if(Level == 1 && locationsDict[currentLocation].currentLevel < GameState.instance.locationState[currentLocation].playerMaxLevel)
        {
            locationsDict[currentLocation].currentLevel++;
            InvokeSpaceObject();
            // The name changes when crossing a 20-level block: going up into 21, 41 and so on, or
            // going down into 20, 40 and so on.
            if(locationsDict[currentLocation].currentLevel % 20 == 1){
                locationsDict[currentLocation].changeLocationName();
            }
        }
        if(Level == -1 && locationsDict[currentLocation].currentLevel > 1)
        {
            locationsDict[currentLocation].currentLevel--;
            InvokeSpaceObject();
            if (locationsDict[currentLocation].currentLevel % 20 == 0)
            {
                locationsDict[currentLocation].changeLocationName();
            }
        }
    }

    void Awake()
    {
        instance = this;
        foreach(Transform child in locations.transform)
        {
            Location location = child.gameObject.GetComponent<Location>();
            locationsDict.Add(location.locationID, location);

            LocationData data = new LocationData();
            data.playerMaxLevel = 1;
            // Each location starts with level 1 unlocked. This needs GameState.Awake to have run
            // first, and a duplicate locationID makes Dictionary.Add throw.
            GameState.instance.locationState.Add(location.locationID, data);
        }
    }

    // Use this for initialization
    void Start () {
        // Splits on ';', so a trailing separator leaves an empty last name.
        string[] newText = galaxyNames.text.Split(";"[0]);

        foreach(string name in newText)
        {
            galaxyList.Add(name);
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Normal respawn: everything spawned from the last planet is gone and no artefact is
        // waiting.
        if(activePlanets.Count == 0 && activeShardAmount == 0 && shardSpawned && !artefactActive)
        {
            InvokeSpaceObject();
        }
        // Fallback respawn once the post-explosion delay has passed with no planet left; any
        // shards still present are removed first.
        if(Time.time > timeToSpawnAfterShards && activePlanets.Count == 0)
        {
            foreach (GameObject shard in activeShards)
            {
                Destroy(shard);
            }
            activeShardAmount = 0;
            InvokeSpaceObject();
        }

    }
}
