/*
 * Removes shards that enter this trigger. It decrements LocationController's active shard count,
 * drops the object from the active list and returns it to ObjectPool, so the count and the list
 * stay in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class Borders : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Shard")
        {
            LocationController.instance.activeShardAmount--;
            LocationController.instance.activeShards.Remove(col.gameObject);
            ObjectPool.Despawn(col.gameObject);
        }
    }

    void Start ()
    {
		
	}
	
	void FixedUpdate ()
    {
		
	}
}
