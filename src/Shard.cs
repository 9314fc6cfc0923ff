/*
 * Shard flying out of a destroyed space object. OnStart, called right after the pool hands it
 * out, registers it with LocationController and pushes it in a random direction. A tap, a swipe or
 * the ship collects it: its value goes to credits and it returns to the pool. Freeze and UnFreeze
 * hold it in place for the shard root ability.
 */
using UnityEngine;

public class Shard : SpaceObject
{
    public double shardValue;
    public double shardBonusValue;

    public float force;

    public Vector2 frozenVelocity;

    public void OnStart()
    {
        LocationController.instance.activeShards.Add(gameObject);
        LocationController.instance.activeShardAmount++;
        GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-force, force), Random.Range(-force, force));
    }

    public override void OnClick()
    {
        GameState.instance.creditTotal += shardValue;
        GameState.instance.totalCreditCollected += shardValue;
        GameState.instance.shardCollected++;
        LevelController.instance.increaseXP(LevelController.instance.baseShardExp);
        UiController.instance.ShowCreditAmount(shardValue, Camera.main.WorldToScreenPoint(transform.position));
        LocationController.instance.activeShards.Remove(gameObject);
        LocationController.instance.activeShardAmount--;
        ObjectPool.Despawn(gameObject);
    }

    public void Freeze()
    {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        frozenVelocity = body.velocity;
        body.velocity = Vector2.zero;
    }

    public void UnFreeze()
    {
        GetComponent<Rigidbody2D>().velocity = frozenVelocity;
    }
}
