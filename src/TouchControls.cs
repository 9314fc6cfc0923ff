/*
 * Turns screen touches into clicks: each touch that begins on a Shard or SpaceObject, or moves
 * across a Shard, spawns a pooled Click effect near the finger and calls OnClick on that object's
 * SpaceObject component.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour
{

    public float clickRate;

    public float nextClick;

    public float x;
    public float y;

    public GameObject click;

    public void Click(Vector3 position)
    {
        // Only the effect is rate-limited by clickRate; OnClick in Update runs for every
        // qualifying touch.
        if(Time.time > nextClick)
        {
            GameObject effect = ObjectPool.Spawn(click, position, click.transform.rotation);
            Click newClick = effect.GetComponent<Click>();
            // OnStart resets the effect's lifetime, which a pooled instance needs.
            newClick.OnStart();

            nextClick = Time.time + clickRate;
        }
    }

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
        // UiController.clickDisabled blocks all touch handling.
        if (Input.touchCount > 0 && !UiController.instance.clickDisabled)
        {
        for (int i = 0; i<Input.touchCount; i++)
        {

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // A raycast with a zero direction tests only the point under the finger.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);

                    if (hit.collider != null && (hit.collider.gameObject.tag == "Shard" || hit.collider.gameObject.tag == "SpaceObject"))
                    {
                        SpaceObject spaceObject = hit.collider.GetComponent<SpaceObject>();

                        // The effect is offset by x and y and placed at z -5.
                        Vector3 position = new Vector3(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position).x + x, Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position).y + y, -5);
                        Click(position);

                        spaceObject.OnClick();
                    }
                }
        
                // Moving touches hit only Shards, so swiping clicks a shard on every frame the
                // finger moves over it.
                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                {
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);

                    if (hit.collider != null && hit.collider.gameObject.tag == "Shard")
                    {
                        SpaceObject spaceObject = hit.collider.GetComponent<SpaceObject>();

                        Vector3 position = new Vector3(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position).x + x, Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position).y + y, -5);
                        Click(position);

                        spaceObject.OnClick();
                    }
                }
            }
        }
    }
}
