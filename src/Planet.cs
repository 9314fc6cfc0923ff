/*
 * Planet mined by taps. Awake runs Activate, which restores full HP, shrinks the planet to a tenth
 * of its size and shows one random child from each parts group. Update then grows it back to full
 * scale. OnClick subtracts the total mine amount from currentHP and fires XP, ship animation,
 * sound and UI feedback. Once currentHP reaches zero, Update calls LocationController's Explosion.
 * SpawnShard is a coroutine that picks a shard type by weighted chance and spawns it from the
 * pool.
 */
using GAF.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Planet: SpaceObject
{
    public double maxHP;
    public double currentHP;
    public double baseXP;
    public double planetCreditValue;

    public float deathTime;
    public float spawnDelay;

    public float minShardAmount;
    public float maxShardAmount;

    public float[] shardProbability;
    public float artefactProbability;

    public int shardAmount;
    public int shardType;
    public int baseArtefactAmount;
    public int artefactPartsToSpawn;

    public string nameToShow;

    public GameObject[] shard;
    public GameObject[] parts;
    public GameObject[] artefactParts;
    public GameObject[] explosion;

    public List<GameObject> partsList;

    public float scaleRate;

    public GAFBakedMovieClip explosionAnimation;

    /// <summary>
    /// Hides every child of each parts group, then the planet itself.
    /// </summary>
    public void DeActivate()
    {
        foreach(GameObject part in parts)
        {
            foreach(Transform childPart in part.transform)
            {
                childPart.gameObject.SetActive(false);
            }
        }
        gameObject.SetActive(false);
    }

    public void Activate()
    {
        transform.localScale = new Vector3(0.1f, 0.1f, 1f);
        currentHP = maxHP;
        if (gameObject.GetComponent<Shaking>() != null)
        {
            gameObject.GetComponent<Shaking>().ChangeRotation();
        }
        
        foreach (GameObject part in parts)
        {
            // The list is rebuilt for each group, so after the loop it holds only the last group's
            // children. A group with no children makes Random.Range return 0, and indexing the
            // empty list throws.
            partsList = new List<GameObject>();
            foreach (Transform childPart in part.transform)
            {
                partsList.Add(childPart.gameObject);
                childPart.gameObject.SetActive(false);
            }
            
            int ran = Random.Range(0, partsList.Count);
            partsList[ran].SetActive(true);
        }
    }

    public IEnumerator SpawnShard(double shardValue)
    {
        if(LocationController.instance.shardSpawned)
        {
            LocationController.instance.shardSpawned = false;
        }
        yield return new WaitForSeconds(0.01f);
        // shardProbability holds cumulative thresholds read from index 1 to 3. With {0, 50, 80,
        // 100}, a roll of 30 picks type 0, 65 picks type 1 and 90 picks type 2.
        float randomShard = Random.Range(0f, shardProbability[3]);

        if(randomShard <= shardProbability[1])
        {
            shardType = 0;
        }

        if(randomShard > shardProbability[1] && randomShard <= shardProbability[2])
        {
            shardType = 1;
        }

        if (randomShard > shardProbability[2] && randomShard <= shardProbability[3])
        {
            shardType = 2;
        }

        GameObject spawnedShard = ObjectPool.Spawn(shard[shardType], shard[shardType].transform.position, shard[shardType].transform.rotation);
        Shard shardStat = spawnedShard.GetComponent<Shard>();
        shardStat.OnStart();
        // The value is scaled by the spawned prefab's own bonus after OnStart runs.
        shardStat.shardValue = shardValue * shardStat.shardBonusValue;
        if (!LocationController.instance.shardSpawned)
        {
            LocationController.instance.shardSpawned = true;
        }
    }

    public override void OnClick ()
    {
        currentHP -= GameController.instance.mineAmountTotal;
        GameState.instance.totalClicks++;
        LevelController.instance.increaseXP(LevelController.instance.baseClickExp);
        ShipController.instance.animations[0].PlayAnimationOnce();
        SoundController.instance.PlaySingle(SoundController.instance.miningLaser);
        UiController.instance.OnMine(GameController.instance.mineAmountTotal);
    }

    private void Awake()
    {
        Activate();
    }

    void Start ()
    {
        
    }

    void Update ()
    {
        // This runs on every frame where currentHP is at or below zero, refreshing deathTime each
        // time.
        if (currentHP <= 0)
        {
            deathTime = Time.time;
            LocationController.instance.Explosion();
        }
        // Growth happens per frame. With a scaleRate of 0.05 starting from Activate's 0.1, the
        // planet reaches full size in 18 frames, and any overshoot is clamped to 1 below.
        if (transform.localScale.x < 1)
        {
            transform.localScale = new Vector3(transform.localScale.x + scaleRate, transform.localScale.y + scaleRate, 1);
        }
        if (transform.localScale.x > 1)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
