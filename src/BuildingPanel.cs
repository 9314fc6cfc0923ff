/*
 * Drives one building's panel: the name, image, description, build count, price, the swap between
 * the buy and improve buttons, and the row of improvement icons. Start resolves the Building
 * through GameController.instance.buildingsDict[buildingID], wires the buy button to Build, and
 * gives each improvement icon a PointerDown trigger that opens a popup. It then hides every icon
 * except index 0 and calls ReView. ReView re-reads the Building, lights the icons of bought
 * improvements and, when the build count equals an improvement's requiredBuildingLevel, replaces
 * the buy button with an improve button until that improvement is bought.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class BuildingPanel : MonoBehaviour
{
    /// <summary>
    /// BuildingWindow sets this right after Instantiate, before Start runs. Both Start and ReView
    /// use it to index buildingsDict and buildingsState.
    /// </summary>
    public int buildingID;
    public Building buildingStat;


    public GameObject nameBuilding;
    public GameObject buyButton;
    public GameObject image;
    public GameObject level;
    public GameObject improveButton;
    public GameObject nextBonus;
    /// <summary>
    /// Indexed by Improvement.localID, so the array needs a slot for every localID in the
    /// building's improvementDict.
    /// </summary>
    public GameObject[] improvementImages;

    public TextMeshProUGUI buyButtonText;
    public TextMeshProUGUI description;
    public TextMeshProUGUI improveButtonText;



    public void ReView()
    {
		buildingStat = GameController.instance.buildingsDict[buildingID].gameObject.GetComponent<Building>();
        nameBuilding.GetComponent<Text>().text = LocalizationText.GetText("building_"+ buildingID.ToString());
        buildingStat.Review();
        description.text = buildingStat.description;
        Text bonusText = nextBonus.GetComponent<Text>();
        bonusText.text = buildingStat.nextBonus;
        Text levelText = level.GetComponent<Text>();
        levelText.text = GameState.instance.buildingsState[buildingID].numberBuild.ToString();
        // The price passes through NumberFormater and is followed by the TextMeshPro coin sprite
        // tag <sprite=0>.
        buyButtonText.text = NumberFormater.FormatNumber(buildingStat.currentPrice) + " <sprite=0>";
        

        foreach (KeyValuePair<int, Improvement> improve in buildingStat.improvementDict)
        {
            // An icon with localID above 0 is lit when the state at index improvementID - 1 has a
            // level. That improvementID comes from improvementDict[localID]; if localID 2 maps to
            // improvementID 5, improvementState[4] is checked. Icons are never hidden again here.
            if (improve.Value.localID > 0)
            {
                if (GameState.instance.improvementState[buildingStat.improvementDict[improve.Value.localID].improvementID-1].level >0)
                {
                    improvementImages[improve.Value.localID].SetActive(true);
                }
            }

            // The swap triggers only on an exact match. With requiredBuildingLevel 10, the improve
            // button replaces Build at the 10th building, and the count cannot grow until the
            // improvement is bought.
            if (improve.Value.requiredBuildingLevel == GameState.instance.buildingsState[buildingID].numberBuild)
            {
                // Because of the activeSelf check, the listener and price are set only when the
                // button is switched on, not on every refresh.
                if (GameState.instance.improvementState[improve.Value.improvementID].level == 0 && !improveButton.activeSelf)
                {
                    // The delegate captures this local, so it buys this improvement's id.
                    int idtobuy = improve.Value.improvementID;
                    buyButton.SetActive(false);
                    improveButton.SetActive(true);
                    Button improvementButton = improveButton.GetComponent<Button>();
                    improvementButton.onClick.AddListener(
                        delegate {
                            GameController.instance.BuyImprovement(idtobuy);
                        }
                    );

                    improveButtonText.text = improve.Value.currentPrice.ToString() + " <sprite=0>";
                }
                // Once the improvement has a level, the buy button returns and the improve button
                // is hidden.
                if(GameState.instance.improvementState[improve.Value.improvementID].level > 0 && !buyButton.activeSelf)
                {
                    Debug.Log(GameState.instance.improvementState[improve.Value.improvementID].level.ToString() +"setting buy menu");
                    improveButton.SetActive(false);
                    buyButton.SetActive(true);
                }
            }
        }
        
    }
    void Start()
    {
        buildingStat = GameController.instance.buildingsDict[buildingID].gameObject.GetComponent<Building>();
        Image newImage = image.GetComponent<Image>();
        newImage.sprite = buildingStat.buildingImage;
        Text newName = nameBuilding.GetComponent<Text>();
        newName.text = buildingStat.buildingName;
        Button newButton = buyButton.GetComponent<Button>();
        newButton.onClick.AddListener(
                delegate
                {
                    GameController.instance.Build(buildingStat.buildingID);
                }
            );

        improveButton.SetActive(false);

        foreach (KeyValuePair<int, Improvement> improve in buildingStat.improvementDict)
        {
            // Each icon needs an EventTrigger component. Its entry opens a popup on pointer down
            // rather than on click.
            EventTrigger newEvent = improvementImages[improve.Value.localID].GetComponent<EventTrigger>();
            EventTrigger.Entry entryEvent = new EventTrigger.Entry();
            entryEvent.eventID = EventTriggerType.PointerDown;
            entryEvent.callback = new EventTrigger.TriggerEvent();
            

            // The name and description are read once here, so the popup keeps the text from Start
            // even if the language changes later.
            string improvementName = LocalizationText.GetText("improvement_name_" + improve.Value.improvementID.ToString());
            string newDescription = improve.Value.description;

            entryEvent.callback.AddListener((eventdata) => UiController.instance.ShowPopUpMenu(improvementName, newDescription));
            newEvent.triggers.Add(entryEvent);
            improvementImages[improve.Value.localID].SetActive(false);
        }
        // This runs after the loop, so icon 0 stays visible even if an improvement with localID 0
        // was just hidden above.
        improvementImages[0].SetActive(true);
        
        ReView();
    }
}
