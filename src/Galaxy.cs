/*
 * Chooses which location's object pool to spawn from based on the galaxy's current level, scales
 * the object's health and artefact drop, and runs the countdown for sun and black-hole boss
 * levels. InvokeSpaceObject sets locationToUse, bossLevel and the timer fields. Update reads these
 * to tick the countdown, and OnExplosion reads locationToUse to either advance the level or open
 * the portal. Other locations are reached through LocationController.locationsDict.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Galaxy : Location
{
    /// <summary>
    /// Each object type covers the remainders mod 20 above the previous field's value, up to and
    /// including its own.
    /// </summary>
    public float spaceJunkLevel;

    public float asteroidLevel;

    public float cometLevel;

    public float moonLevel;

    public float planetLevel;

    public float sunLevel;

    public float baseSunArtefacts;

    public float baseBlackHoleArtefacts;

    public float artefactLevelRate;

    public float timeReturn;

    public float secondNext;

    public float sunTime;

    public float blackHoleTime;

    public int spaceJunkLocationID;
    public int asteroidLocationID;
    public int cometLocationID;
    public int moonLocationID;
    public int planetLocationID;
    public int sunLocationID;
    public int blackHoleLocationID;

    public int locationToUse;

    public List<string> starSystemNamesList;

    public TextAsset starSystemNames;

    public bool bossLevel;

    /// <summary>
    /// Keeps Portal() from being called again while the black-hole level stays held open.
    /// </summary>
    public bool portal;

    public override void InvokeSpaceObject() //select location to spawn a planet
    {
        // Every hundredth level above zero is a black hole; otherwise the level mod 20 picks a
        // band. With thresholds 4, 8, 12, 16 and 19, level 47 (remainder 7) goes to asteroids,
        // level 60 goes to the sun, and level 0 also lands on the sun.
        float currentLevelModulo = currentLevel % 100;
        if (currentLevelModulo == 0 && currentLevel > 0)
        {
            locationToUse = blackHoleLocationID;
        }
        else
        {
            currentLevelModulo = currentLevel % 20;
            // Planets also take any remainder above planetLevel and below 20, so every level picks
            // a location and none keeps the previous call's.
            if (currentLevelModulo > 0 && currentLevelModulo <= spaceJunkLevel)
            {
                locationToUse = spaceJunkLocationID;
            }

            if (currentLevelModulo > spaceJunkLevel && currentLevelModulo <= asteroidLevel)
            {
                locationToUse = asteroidLocationID;
            }

            if (currentLevelModulo > asteroidLevel && currentLevelModulo <= cometLevel)
            {
                locationToUse = cometLocationID;
            }

            if (currentLevelModulo > cometLevel && currentLevelModulo <= moonLevel)
            {
                locationToUse = moonLocationID;
            }

            if (currentLevelModulo > moonLevel)
            {
                locationToUse = planetLocationID;
            }

            if (currentLevelModulo == 0)
            {
                locationToUse = sunLocationID;
            }
        }

        //portal
        if (locationToUse == blackHoleLocationID &&
            GameState.instance.locationState[locationID].playerMaxLevel > currentLevel)
        {
            // A black-hole level the player has already passed is not fought again; only the
            // portal panel is shown.
            if (!portal)
            {
                Portal();
            }

            portal = true;
        }
        else
        {
            UiController.instance.changeGalaxy.SetActive(false);
            portal = false;
            // Picks from the chosen location's pool, so that location's object ids must run from 0
            // to Count − 1.
            int randomSpaceObject =
                Random.Range(0, LocationController.instance.locationsDict[locationToUse].spaceObjectsDict.Count);
            GameObject enemyToSpawn =
                LocationController.instance.locationsDict[locationToUse].spaceObjectsDict[randomSpaceObject];
            enemyToSpawn.SetActive(true);
            LocationController.instance.activePlanets.Add(enemyToSpawn);
            LocationController.instance.mainTarget = enemyToSpawn;
            Planet currentPlanetScript = enemyToSpawn.GetComponent<Planet>();
            if ((locationToUse == sunLocationID || locationToUse == blackHoleLocationID) &&
                currentLevel == GameState.instance.locationState[locationID].playerMaxLevel)
            {
                // A sun or black hole at the player's furthest level always drops its base
                // artefact amount.
                currentPlanetScript.artefactPartsToSpawn = currentPlanetScript.baseArtefactAmount;
                Debug.Log("sun or blackhole");
            }
            else
            {
                // Otherwise the drop chance scales with progress: artefactProbability 0.2 at level
                // 30, against a best of 60 in location state 0, gives 0.1. The float cast keeps
                // the ratio from being truncated by integer division.
                float artefactsProbability = Random.Range(0f, 1f);
                if (artefactsProbability <
                    currentPlanetScript.artefactProbability *
                    (currentLevel / (float) GameState.instance.locationState[0].playerMaxLevel))
                {
                    currentPlanetScript.artefactPartsToSpawn = currentPlanetScript.baseArtefactAmount;
                }
                else
                {
                    currentPlanetScript.artefactPartsToSpawn = 0;
                }
            }

            if (locationToUse == sunLocationID)
            {
                // Health grows 30% per level, so baseHP 100 at level 3 is 169 for a normal object.
                // A sun multiplies this by 10 and a black hole by 25, so a sun at level 20 has
                // about 100 × 10 × 146.19 ≈ 146,192.
                currentPlanetScript.maxHP = Mathf.Round(10f * baseHP * Mathf.Pow(1.3f, (currentLevel - 1)));
                timeTotal = sunTime + GameController.instance.timeBonus;
                timeReturn = Time.time + timeTotal;
                timeLeft = timeReturn - Time.time;
                // The first countdown tick comes half a second after the spawn, and later ticks
                // are 0.1 s apart.
                secondNext = Time.time + 0.5f;
                UiController.instance.TimerShow(true);
                bossLevel = true;
            }
            else
            {
                if (locationToUse == blackHoleLocationID)
                {
                    currentPlanetScript.maxHP = Mathf.Round(25f * baseHP * Mathf.Pow(1.3f, (currentLevel - 1)));
                    timeTotal = blackHoleTime + GameController.instance.timeBonus;
                    timeReturn = Time.time + timeTotal;
                    timeLeft = timeReturn - Time.time;
                    secondNext = Time.time + 0.5f;
                    UiController.instance.TimerShow(true);
                    bossLevel = true;
                }
                else
                {
                    // Ordinary levels clear the boss flag and hide any timer and danger indicator
                    // left by an earlier boss.
                    currentPlanetScript.maxHP = Mathf.Round(baseHP * Mathf.Pow(1.3f, (currentLevel - 1)));
                    UiController.instance.timeLeft.SetActive(false);
                    bossLevel = false;
                    UiController.instance.danger.SetActive(false);
                }
            }

            // The credit value is maxHP / 20 + 1, cut to a whole number below 10000 HP, so 169 HP
            // gives 9.
            if (currentPlanetScript.maxHP < 10000)
            {
                currentPlanetScript.planetCreditValue = (int) (currentPlanetScript.maxHP / 20f + 1);
            }
            else
            {
                currentPlanetScript.planetCreditValue = currentPlanetScript.maxHP / 20f + 1;
            }
            currentPlanetScript.nameToShow = LocationController.instance.locationsDict[locationToUse]
                .nameList[Random.Range(0, LocationController.instance.locationsDict[locationToUse].nameList.Count)];
            currentPlanetScript.Activate();
            LocationController.instance.currentPlanetAmount++;
        }
    }

    /// <summary>
    /// Destroying a black hole opens the portal instead of advancing. Any other object raises
    /// currentLevel of the location LocationController marks as current.
    /// </summary>
    public override void OnExplosion()
    {
        if (locationToUse == blackHoleLocationID)
        {
            Portal();
        }
        else
        {
            LocationController.instance.locationsDict[LocationController.instance.currentLocation].currentLevel++;
        }
    }

    public override void changeLocationName()
    {
        locationName = starSystemNamesList[Random.Range(0, starSystemNamesList.Count)];
    }

    public void Portal()
    {
        UiController.instance.changeGalaxy.SetActive(true);
    }

    void Start()
    {
        string[] newText = starSystemNames.text.Split(";"[0]);
        for (int i = 0; i < newText.Length; i++)
        {
            starSystemNamesList.Add(newText[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Ticks on a 0.1 s schedule stepped from secondNext, catching up one step per frame after
        // a slow frame.
        if (bossLevel && secondNext <= Time.time)
        {
            // With no active planets the boss is gone, so the timer and warning are hidden and
            // this and later ticks stop.
            if (LocationController.instance.activePlanets.Count == 0)
            {
                UiController.instance.TimerShow(false);
                UiController.instance.danger.SetActive(false);
                bossLevel = false;
                return;
            }

            timeLeft = timeReturn - Time.time;
            if (timeLeft <= 10)
            {
                // The danger indicator appears once 10 seconds or fewer remain.
                UiController.instance.danger.SetActive(true);
            }

            if (timeLeft <= 0)
            {
                UiController.instance.TimerShow(false);
                bossLevel = false;
                if (locationToUse == sunLocationID)
                {
                    UiController.instance.infoWindow.GetComponent<InfoWindow>().ShowInfoWindow(3);
                }

                if (locationToUse == blackHoleLocationID)
                {
                    UiController.instance.infoWindow.GetComponent<InfoWindow>().ShowInfoWindow(4);
                }


                // After the timeout message (window 3 for a sun, 4 for a black hole), the level is
                // changed by calling SelectLevel with -1.
                LocationController.instance.SelectLevel(-1f);
            }


            secondNext = secondNext + 0.1f;
        }
    }
}
