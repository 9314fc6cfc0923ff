/*
 * Defines the per-location progress record and the base location. The base location holds a pool
 * of child space objects keyed by id and a list of names read from a semicolon-separated text
 * asset. InvokeSpaceObject activates a random pooled object, sets its health and credit value, and
 * registers it with LocationController. Subclasses override it and the OnExplosion and
 * changeLocationName hooks, which do nothing here.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LocationData
{
    public int minLevel;
    public int maxLevel;


    /// <summary>
    /// The highest level the player has reached; GameState.locationState entries are looked up by
    /// location index to read it.
    /// </summary>
    public int playerMaxLevel;
}

public class Location : MonoBehaviour
{
    public float timeTotal;

    public float timeLeft;

    public float minLevel;

    public float maxLevel;

    public float baseHP;
    public float baseCR;

    public string locationName;

    public string description;

    public int locationID;

    public int currentLevel;

    public Sprite locationImage;

    public TextAsset names;

    public List<string> nameList;

    public Dictionary<int, GameObject> spaceObjectsDict = new Dictionary<int, GameObject>();

    void Awake()
    {
        foreach (Transform child in transform)
        {
            SpaceObject newSpaceObject = child.gameObject.GetComponent<SpaceObject>();
            // Repeated spaceObjectId values make Dictionary.Add throw, and these ids are also the
            // range InvokeSpaceObject picks from.
            spaceObjectsDict.Add(newSpaceObject.spaceObjectId, child.gameObject);
        }
    }

    void Start()
    {
        string[] newText = names.text.Split(";"[0]);
        for (int i = 0; i < newText.Length; i++)
        {
            nameList.Add(newText[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public virtual void InvokeSpaceObject()
    {
        UiController.instance.changeGalaxy.SetActive(false);
        int randomSpaceObject = Random.Range(0, spaceObjectsDict.Count);
        GameObject enemyToSpawn = spaceObjectsDict[randomSpaceObject];
        enemyToSpawn.SetActive(true);
        LocationController.instance.activePlanets.Add(enemyToSpawn);
        LocationController.instance.mainTarget = enemyToSpawn;
        Planet currentPlanetScript = enemyToSpawn.GetComponent<Planet>();
        // Level 1 gives exactly baseHP. baseHP 100 at level 5 gives round(285.61) = 286, and then
        // a credit value of 286 / 20 + 1 = 15.3, cut to 15 because it is below 10000 HP.
        currentPlanetScript.maxHP = Mathf.Round(baseHP * Mathf.Pow(1.3f, (currentLevel - 1)));
        if (currentPlanetScript.maxHP < 10000)
        {
            currentPlanetScript.planetCreditValue = (int) (currentPlanetScript.maxHP / 20f + 1);
        }
        else
        {
            currentPlanetScript.planetCreditValue = currentPlanetScript.maxHP / 20f + 1;
        }
        currentPlanetScript.nameToShow = nameList[Random.Range(0, nameList.Count)];
        currentPlanetScript.Activate();
        LocationController.instance.currentPlanetAmount++;
    }

    public virtual void OnExplosion()
    {
    }

    public virtual void changeLocationName()
    {
    }
}
