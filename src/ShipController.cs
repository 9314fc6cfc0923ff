/*
 * Spins the ship and holds its module animations: Awake publishes the instance and maps each child
 * of modules to its ShipModuleGAF by animationId, which abilities and modules look up by id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipController : MonoBehaviour {

    public float speed;
    public float speedMenu;

    public float rotationDirection;

    public float menuPosition;

    public float z;

    public GameObject modules;

    public Dictionary<int, ShipModuleGAF> animations = new Dictionary<int, ShipModuleGAF>();


    void OnTriggerEnter2D(Collider2D col)
    {
        // Shards touching the ship's trigger count as clicked.
        if (col.gameObject.tag == "Shard")
        {
            SpaceObject spaceObject = col.gameObject.GetComponent<SpaceObject>();
            spaceObject.OnClick();
        }
    }

    public static ShipController instance
    {
        get;
        private set;
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
        foreach (Transform child in modules.transform)
        {
            ShipModuleGAF shipModuleGaf = child.gameObject.GetComponent<ShipModuleGAF>();
            // Every child needs a ShipModuleGAF, and a repeated animationId makes Dictionary.Add
            // throw.
            animations.Add(shipModuleGaf.animationId, shipModuleGaf);
        }
    }

    void Start()
    {
    }

    void FixedUpdate()
    {
        if (!UiController.instance.bottomMenuActive)
        {
            z += speed;
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(0, 0, rotationDirection*z), Time.deltaTime * speedMenu);
        }
        if (UiController.instance.bottomMenuActive) {
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0, 0, menuPosition), Time.deltaTime * speedMenu);
            // While the menu is open z follows the current angle and a random spin direction is
            // drawn each step, so spinning resumes from here in a random direction when it closes.
            z = gameObject.transform.rotation.eulerAngles.z;

            if (Random.Range(-1f,1f) > 0) {
                rotationDirection = 1f;
            }
            else  rotationDirection = -1f;
        }
	}
}
