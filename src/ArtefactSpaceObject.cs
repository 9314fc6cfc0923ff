/*
 * Collectible artefact piece. On Start it adds itself to LocationController's active shards. A tap
 * adds its parts amount to the current and total counts, clears the location's artefact slot,
 * counts a collected shard, shows the amount and returns the object to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArtefactSpaceObject: SpaceObject
{
    public float artefactPartsAmount;

    public override void OnClick ()
    {
        GameState.instance.artefactParts += artefactPartsAmount;
        GameState.instance.totalArtefactParts += artefactPartsAmount;
        GameState.instance.totalArtefacts++;
        LocationController.instance.activeShards.Remove(gameObject);
        LocationController.instance.artefact = null;
        LocationController.instance.artefactActive = false;
        GameState.instance.shardCollected++;
        UiController.instance.ShowArtefactAmount(artefactPartsAmount, gameObject.transform.position);
        ObjectPool.Despawn(gameObject);
        // Info window 2 is shown only while totalArtefacts equals exactly 1.
        if(GameState.instance.totalArtefacts == 1)
        {
            UiController.instance.infoWindow.GetComponent<InfoWindow>().ShowInfoWindow(2);
        }
    }

    private void Start ()
    {
        LocationController.instance.activeShards.Add(this.gameObject);
        
    }

    private void Update ()
    {
        
    }
}
