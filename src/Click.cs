using UnityEngine;

public class Click : MonoBehaviour {

    public float deathTime;
    public float lifeTime;

    public void OnStart()
    {
        deathTime = Time.time + lifeTime;
    }

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		if(Time.time > deathTime)
        {
            ObjectPool.Despawn(gameObject);
        }
	}
}
