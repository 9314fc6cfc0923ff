/*
 * Builds a panel for each ShipModule under GameController.instance.shipModules, placed by
 * shipModuleID, with a button that calls BuyModule. ReView asks each module to Review, then
 * refreshes the localized name, description, level and formatted price. It shows module N only
 * when module N-1 has a level above 0, and never hides module 0. Start calls ReView after each
 * panel is added, and Update calls it every frame while the window is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShipModuleWindow : Menu {
    public GameObject shipModuleWindow;
    public GameObject panelShipModule;
    public GameObject panel;

    public float transformX;
    public float transformY;
    public float offSet;
    public bool firstUpdate = false;

    public Text menuName;

    /// <summary>
    /// Keyed by shipModuleID. The same key indexes shipModuleDict and shipModuleState in ReView.
    /// </summary>
    public Dictionary<int, GameObject> shipModuleWindows = new Dictionary<int, GameObject>();

    public override void ReView()
    {
        menuName.text = LocalizationText.GetText("ShipModuleMenuName");

        foreach (KeyValuePair<int, GameObject> window in shipModuleWindows)
        {
            ShipModule shipModule = GameController.instance.shipModuleDict[window.Key].gameObject.GetComponent<ShipModule>();
            // Review runs before description and currentPrice are read below.
            shipModule.Review();

            GameObject findeText1 = window.Value.transform.Find("Name").gameObject;
            Text shipModuleName = findeText1.GetComponent<Text>();
            shipModuleName.text = LocalizationText.GetText("ShipModule_" + shipModule.shipModuleID.ToString());

            GameObject findeText2 = window.Value.transform.Find("Description").gameObject;
            TextMeshProUGUI shipModuleDescription = findeText2.GetComponent<TextMeshProUGUI>();
            shipModuleDescription.text = shipModule.description;

            GameObject findeText3 = window.Value.transform.Find("Level").gameObject;
            Text shipModuleLevel = findeText3.GetComponent<Text>();
            shipModuleLevel.text = GameState.instance.shipModuleState[window.Key].moduleLevel.ToString();

            GameObject findeButton = window.Value.transform.Find("Button").gameObject;
            TextMeshProUGUI shipModuleText = findeButton.GetComponentInChildren<TextMeshProUGUI>();
            // The price is formatted with NumberFormater and followed by the coin sprite tag
            // <sprite=0>.
            shipModuleText.text = NumberFormater.FormatNumber(shipModule.currentPrice) + " <sprite=0>";
            
            // Keys equal shipModuleIDs, so for key 4 this reads shipModuleState[3]. The ids must
            // run contiguously from 0 so that key minus one is always a valid state index.
            if(GameController.instance.shipModuleDict[window.Key].gameObject.GetComponent<ShipModule>().shipModuleID != 0)
            {
                // A module appears only after the previous module has been bought at least once,
                // and it is hidden again if that level returns to 0.
                if(GameState.instance.shipModuleState[window.Key - 1].moduleLevel == 0)
                {
                    window.Value.SetActive(false);
                }
                else
                {
                    window.Value.SetActive(true);
                }

            }

        }
    }

    void Start()
    {
        foreach (Transform child in GameController.instance.shipModules.transform)
        {
            ShipModule shipModuleStat = child.gameObject.GetComponent<ShipModule>();

            GameObject newShipModule;
            newShipModule = Instantiate(panelShipModule);
            newShipModule.transform.SetParent(shipModuleWindow.transform, false);
            RectTransform newPosition = newShipModule.GetComponent<RectTransform>();

            // The panels stack by id. With transformY 0 and offSet -130, module 2 sits at y =
            // -260.
            newPosition.anchoredPosition = new Vector2(transformX, transformY + offSet * shipModuleStat.shipModuleID);

            GameObject findeImage = newShipModule.transform.Find("Image").gameObject;
            Image skillImage = findeImage.GetComponent<Image>();
            skillImage.sprite = shipModuleStat.shipModuleImage;

            GameObject findeButton = newShipModule.transform.Find("Button").gameObject;
            Button upgradeButton = findeButton.GetComponent<Button>();
            upgradeButton.onClick.AddListener(
                delegate {
                    // shipModuleStat is a per-iteration local, so each button buys its own module.
                    GameController.instance.BuyModule(shipModuleStat.shipModuleID);
                }
            );

            shipModuleWindows.Add(shipModuleStat.shipModuleID, newShipModule);
            // During Start, ReView already reads shipModuleState for every key added so far, so
            // GameState must be loaded before this window starts.
            ReView();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeSelf)
        {
            // Refreshing every frame keeps the prices and unlocks current while the window is
            // open.
            ReView();
        }
    }
}
