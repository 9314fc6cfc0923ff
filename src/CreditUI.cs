/*
 * Floating text that grows or shrinks by scaleSpeed and drifts up by ySpeed every frame, then
 * returns itself to ObjectPool after lifeTime seconds.
 */
using UnityEngine;

public class CreditUI : MonoBehaviour {

    public float scaleSpeed;
    public float ySpeed;
    public float lifeTime;
    public float deathTime;
    public Vector3 scale;
    public Vector3 position;

    public void OnStart()
    {
        // Start runs once per component, so a reused instance needs OnStart to reset its lifetime
        // and its 1.2 scale.
        deathTime = Time.time + lifeTime;
        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        rectTransform.localScale = new Vector3(1.2f, 1.2f, 1f);
    }

    // Use this for initialization
    void Start () {
        transform.SetParent(GameController.instance.loadCanvas.transform, false);
        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        position = rectTransform.position;
        OnStart();
    }
	
	// Update is called once per frame
	void Update () {

        if (Time.time > deathTime)
        {
            ObjectPool.Despawn(gameObject);
        }
        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();

        // A per-frame factor: scaleSpeed 0.98 turns 1.2 into about 0.98 after ten frames.
        rectTransform.localScale = rectTransform.localScale * scaleSpeed;
        rectTransform.transform.Translate(new Vector3(0,ySpeed,0));

    }
}
