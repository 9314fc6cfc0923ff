/*
 * Lists every Location under LocationController.instance.locations as a panel placed by
 * locationID, whose button calls SelectLocation with that id. Start builds all panels, sets their
 * images and listeners, stores them by locationID, then calls ReView once. ReView fills Name and
 * Description from the Location object, and Level from
 * GameState.instance.locationState[id].playerMaxLevel. Update is empty, so these texts change only
 * when ReView is called.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LocationWindow : Menu {
    public GameObject locationWindow;
    public GameObject panelLocation;
    public GameObject panel;

    public float transformX;
    public float transformY;
    public float offSet;

    /// <summary>
    /// Keyed by locationID. The same key indexes LocationController.instance.locationsDict and
    /// GameState.instance.locationState in ReView.
    /// </summary>
    public Dictionary<int, GameObject> locationsWindows = new Dictionary<int, GameObject>();


    public override void ReView()
    {
        foreach (KeyValuePair<int, GameObject> window in locationsWindows)
        {
            Location location = LocationController.instance.locationsDict[window.Key].gameObject.GetComponent<Location>();

            GameObject findeText1 = window.Value.transform.Find("Name").gameObject;
            Text textName = findeText1.GetComponent<Text>();
            // Name and description are used as stored on the Location, without passing through
            // LocalizationText.
            textName.text = location.locationName;

            GameObject findeText2 = window.Value.transform.Find("Description").gameObject;
            Text textDescription = findeText2.GetComponent<Text>();
            textDescription.text = location.description;

            GameObject findeText3 = window.Value.transform.Find("Level").gameObject;
            Text textLevel = findeText3.GetComponent<Text>();
            // This shows the highest level the player has reached at this location.
            textLevel.text = GameState.instance.locationState[window.Key].playerMaxLevel.ToString();      

        }

    }

    void Start ()
    {
        foreach (Transform child in LocationController.instance.locations.transform)
        {
            Location locationStat = child.gameObject.GetComponent<Location>();

            GameObject newLocation;
            newLocation = Instantiate(panelLocation);
            newLocation.transform.SetParent(locationWindow.transform, false);

            RectTransform newPosition = newLocation.GetComponent<RectTransform>();

            // The panels form a column. With transformY 100 and offSet -150, location 2 is placed
            // at y = -200.
            newPosition.anchoredPosition = new Vector2(transformX, transformY + offSet * locationStat.locationID);

            GameObject findeImage = newLocation.transform.Find("Image").gameObject;
            Image locationImage = findeImage.GetComponent<Image>();
            locationImage.sprite = locationStat.locationImage;

            GameObject findeButton = newLocation.transform.Find("Button").gameObject;
            Button locationButton = findeButton.GetComponent<Button>();
            locationButton.onClick.AddListener(
                delegate {
                    // locationStat is a per-iteration local, so each button selects its own
                    // location.
                    LocationController.instance.SelectLocation(locationStat.locationID);
                }
            );


            // A duplicate locationID makes Add throw and stops the remaining panels from being
            // built.
            locationsWindows.Add(locationStat.locationID, newLocation);
            

        }
        ReView();
    }
	
	// Update is called once per frame
	void Update ()
    {

    }
}
