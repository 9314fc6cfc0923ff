/*
 * Handles desktop mouse and keyboard input. A left click on a space object or a shard spawns a
 * throttled click effect near the cursor and passes the click on to that object. The right and
 * left arrow keys save and load the game state.
 */
using UnityEngine;

public class ControlsPC : MonoBehaviour
{
    public float clickRate;
    public float nextClick;

    public float x;
    public float y;

    public GameObject click;

    public void Click(Vector3 position)
    {

        // Throttle: at most one effect spawns per clickRate seconds, and nextClick holds the
        // earliest time the next one may appear.
        if (Time.time > nextClick)
        {
            GameObject effect = ObjectPool.Spawn(click, position, click.transform.rotation);
            Click clickTmp = effect.GetComponent<Click>();
            clickTmp.OnStart();
            nextClick = Time.time + clickRate;
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !UiController.instance.clickDisabled)
        {
            // A zero direction makes this a point test at the cursor's world position.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.tag == "SpaceObject" | hit.collider.gameObject.tag == "Shard")
                {
                    SpaceObject spaceObject = hit.collider.GetComponent<SpaceObject>();

                    // The effect is shifted by the x and y offsets and placed at z -5.
                    Vector3 position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x + x,
                        Camera.main.ScreenToWorldPoint(Input.mousePosition).y + y, -5);

                    Click(position);
                    // This runs even when Click skipped the effect, so the throttle limits only
                    // the visuals and not the clicks.
                    spaceObject.OnClick();

                }
            }
        }
        
		if (Input.GetKeyDown("right"))
        {
            SaveLoad.saveGameState();
            Debug.Log("game saved");
        }
        if (Input.GetKeyDown("left"))
        {
            SaveLoad.loadGameState();
            GameController.instance.RecalculateStats();
            Debug.Log("game loaded");
        }
	}
}
