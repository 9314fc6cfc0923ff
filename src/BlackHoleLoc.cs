/*
 * Runs the timed black-hole location and spawns one object only while location state 1 has a
 * player max level of 1; otherwise it reveals the changeGalaxy panel. A spawn starts a countdown
 * of timeTotal plus the controller's time bonus. Update ticks this countdown about every 0.1 s
 * and, when it runs out, returns to location 0 and shows info window 4.
 */
using TMPro;
using UnityEngine;

public class BlackHoleLoc : Location
{
    public float baseArtefacts;

    public float artefactLevelRate;

    public float timeReturn;

    public float secondNext;

    void Awake()
    {
        foreach (Transform child in transform)
        {
            SpaceObject newSpaceObject = child.gameObject.GetComponent<SpaceObject>();
            // Dictionary.Add throws on a repeated spaceObjectId, and a child without a SpaceObject
            // component fails here.
            spaceObjectsDict.Add(newSpaceObject.spaceObjectId, child.gameObject);
        }
    }

    void Start()
    {
        // Splitting on ';' keeps empty pieces, so a trailing separator adds an empty name.
        string[] newText = names.text.Split(";"[0]);
        for (int i = 0; i < newText.Length; i++)
        {
            nameList.Add(newText[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (LocationController.instance.currentLocation == locationID && secondNext <= Time.time &&
            GameState.instance.locationState[1].playerMaxLevel == 1) //если текущая локация Черная дыра
        {
            timeLeft = timeReturn - Time.time;
            if (timeLeft <= 0)
            {
                LocationController.instance.SelectLocation(0);
                UiController.instance.timeLeft.SetActive(false);
                UiController.instance.infoWindow.GetComponent<InfoWindow>().ShowInfoWindow(4);
            }

            // The next tick is stepped from the previous one rather than from Time.time, so after
            // a long frame it catches up one 0.1 s step per frame.
            secondNext = secondNext + 0.1f;
        }
    }

    public override void InvokeSpaceObject()
    {
        if (GameState.instance.locationState[1].playerMaxLevel == 1)
        {
            // The int overload of Random.Range excludes its upper bound, so ids must run from 0 to
            // Count − 1. An empty pool asks for key 0 and throws.
            int randomSpaceObject = Random.Range(0, spaceObjectsDict.Count);
            GameObject enemyToSpawn = spaceObjectsDict[randomSpaceObject];
            enemyToSpawn.SetActive(true);
            LocationController.instance.activePlanets.Add(enemyToSpawn);
            LocationController.instance.mainTarget = enemyToSpawn;
            Planet currentPlanetScript = enemyToSpawn.GetComponent<Planet>();
            currentPlanetScript.maxHP = (baseHP * (LocationController.instance.currentLocation / 100f));
            // The credit value is a twentieth of the health plus one, so 2000 HP gives 101.
            currentPlanetScript.planetCreditValue = currentPlanetScript.maxHP / 20f + 1;
            currentPlanetScript.nameToShow = nameList[Random.Range(0, nameList.Count)];
            currentPlanetScript.Activate();
            LocationController.instance.currentPlanetAmount++;
            timeReturn = Time.time + timeTotal + GameController.instance.timeBonus;
            timeLeft = timeReturn - Time.time;
            secondNext = Time.time + 0.1f;
            UiController.instance.TimerShow(true);
        }
        else
        {
            if (!UiController.instance.changeGalaxy.activeSelf)
            {
                UiController.instance.changeGalaxy.SetActive(true);
            }
        }
    }
}
