/*
 * Shows a pop-up with a name and a description, kept at a fixed x position. Start moves it to the
 * touch height plus offSetY, but only when exactly one touch is held still. Update destroys it on
 * the first frame with no touches, so it lasts only while a finger stays down. UiController fills
 * in its texts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PopUpWindow : MonoBehaviour
{

    public float positionX;
    public float offSetY;
    public GameObject nameObject;
    public GameObject descriptionObject;
    public Text nameText;
    public TextMeshProUGUI descriptionText;

	
    void Awake()
    {
       
    }
    void Start()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                transform.position = new Vector3(positionX, Input.GetTouch(0).position.y + offSetY, 0);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
        if (Input.touchCount == 0)
        {
            Destroy(this.gameObject);
        }
    }
}
