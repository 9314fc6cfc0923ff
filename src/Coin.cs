/*
 * Coin that gets an upward push with a random sideways part when it spawns, then destroys itself
 * lifeSpan seconds later.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public float force;
    public float lifeSpan;
    public float destroyTime;
    private void Start()
    {
        // The sideways push lies within ±force/4: force 100 gives x between -25 and 25 and y 100.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-force / 4, force / 4), force));
        destroyTime = Time.time + lifeSpan;
    }

    void Update()
    {
        if(destroyTime < Time.time)
        {
            Destroy(this.gameObject);
        }
    }
}
