/*
 * Creates a BuildingPanel for each Building under GameController.instance.buildings, keyed by
 * buildingID, and unlocks the panels in order of progress. Start hides all panels except key 0 and
 * calls ReView. ReView delegates each refresh to BuildingPanel.ReView and sets the header. Update
 * shows building N once building N-1 has been built at least once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BuildingWindow : Menu
{
    public GameObject buildingWindow;
    public GameObject panelBuilding;
    public GameObject panel;

    

    public Text menuName;
    

    public Dictionary<int, GameObject> buildingWindows = new Dictionary<int, GameObject>();

    public override void ReView()
    {
        foreach (KeyValuePair<int, GameObject> window in buildingWindows)
        {
            BuildingPanel buildingStat = window.Value.GetComponent<BuildingPanel>();
            buildingStat.ReView();
        }

        menuName.text = LocalizationText.GetText("BuildingMenuName");
        

    }
    void Start ()
    {
        foreach (Transform child in GameController.instance.buildings.transform)
        {
            Building buildingStat = child.gameObject.GetComponent<Building>();

            GameObject newBuilding;
            newBuilding = Instantiate(panelBuilding);
            newBuilding.transform.SetParent(buildingWindow.transform, false);

            BuildingPanel newBuildingPanel = newBuilding.GetComponent<BuildingPanel>();
            // This is set before the panel's own Start can run, because Start reads it to find its
            // Building.
            newBuildingPanel.buildingID = buildingStat.buildingID;

            // Keys come from buildingID. Start requires one building with id 0, or
            // buildingWindows[0] throws.
            buildingWindows.Add(buildingStat.buildingID, newBuilding);
            newBuilding.SetActive(false);
        }

        buildingWindows[0].SetActive(true);
        ReView();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Panels are only ever switched on here, never off. The state index is key minus one, so
        // panel 3 appears once buildingsState[2].numberBuild is above 0.
        foreach (KeyValuePair<int, GameObject> pair in buildingWindows)
        {
            if (pair.Key > 0)
            {
                if (GameState.instance.buildingsState[pair.Key-1].numberBuild>0)
                {
                    buildingWindows[pair.Key].SetActive(true);
                }
            }
        }
    }
}
