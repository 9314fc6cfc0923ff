/*
 * Builds a panel for each Artefact under GameController.instance.artefacts and reveals it once
 * that artefact's level rises above zero. Start clones panelArtefact, sets the image, wires Button
 * to ArtefactsController.instance.ImproveArtefact, stores the panel by artefactID and hides it,
 * then calls ReView once after the loop. ReView writes the header with the part count and the
 * assemble label and cost, then fills each levelled panel from
 * GameController.instance.artefactDict and GameState.instance.artefactState. Update does nothing,
 * so the panels change only when ReView is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ArtefactWindow : Menu
{
    public GameObject artefactWindow;
    public GameObject panelArtefact;
    public GameObject panel;
    public GameObject newArtefact;

    public float transformX;
    public float transformY;
    public float offSet;

    public Text menuName;
    public Text assembleText;
    public TextMeshProUGUI newArtefactPriceText;

    /// <summary>
    /// Keyed by artefactID. Each key indexes both GameState.instance.artefactState and
    /// GameController.instance.artefactDict in ReView.
    /// </summary>
    public Dictionary<int, GameObject> artefactWindows = new Dictionary<int, GameObject>();
    
    public override void ReView()
    {
        // The localized title is followed directly by the current artefactParts count, with no
        // separator added here.
        menuName.text = LocalizationText.GetText("ArtefactMenuName") + GameState.instance.artefactParts.ToString();
        assembleText.text = LocalizationText.GetText("ArtefactAssemble");

        // Below 11 active artefacts the assembly cost is shown. At 11 or more the label changes
        // and the price object is hidden; this method never turns it back on.
        if (ArtefactsController.instance.activeArtefacts < 11)
        {
            newArtefactPriceText.text = ArtefactsController.instance.newArtefactCost.ToString() + " <sprite=2>";
        }
        else
        {
            assembleText.text = LocalizationText.GetText("NoMoreArtefactAssemble");
            newArtefactPriceText.gameObject.SetActive(false);
        }


        foreach (KeyValuePair<int, GameObject> window in artefactWindows)
        {
            // Panels for level-0 artefacts are skipped entirely, so they stay hidden and keep
            // stale text. Once a level is above 0 the panel is activated, and nothing here hides
            // it again.
            if (GameState.instance.artefactState[window.Key].artefactLevel>0)
            {
                if (!artefactWindows[window.Key].activeSelf)
                {
                    artefactWindows[window.Key].SetActive(true);
                }

                Artefact artefact = GameController.instance.artefactDict[window.Key].gameObject.GetComponent<Artefact>();
                artefact.Review();

                GameObject findeText1 = window.Value.transform.Find("Name").gameObject;
                Text artefactName = findeText1.GetComponent<Text>();
                artefactName.text = LocalizationText.GetText("artefact_" + artefact.artefactID.ToString());

                GameObject findeText2 = window.Value.transform.Find("Description").gameObject;
                TextMeshProUGUI artefactDesc = findeText2.GetComponent<TextMeshProUGUI>();
                artefactDesc.text = artefact.description;

                GameObject findeButton = window.Value.transform.Find("Button").gameObject;
                TextMeshProUGUI artefactButtonText = findeButton.GetComponentInChildren<TextMeshProUGUI>();
                // The raw price is printed without NumberFormater, followed by the TextMeshPro
                // inline sprite tag <sprite=2>.
                artefactButtonText.text = artefact.currentPrice.ToString() + " <sprite=2>";

                GameObject findeText3 = window.Value.transform.Find("Level").gameObject;
                Text levelsText = findeText3.GetComponent<Text>();
                levelsText.text = GameState.instance.artefactState[window.Key].artefactLevel.ToString();

            }

        }

    }

    void Start()
    {

        foreach (Transform child in GameController.instance.artefacts.transform)
        {

            Artefact artefactStat = child.gameObject.GetComponent<Artefact>();

            GameObject newArtefact;
            newArtefact = Instantiate(panelArtefact);
            newArtefact.transform.SetParent(artefactWindow.transform, false);


            GameObject findeImage = newArtefact.transform.Find("Image").gameObject;
            Image artefactImage = findeImage.GetComponent<Image>();
            artefactImage.sprite = artefactStat.artefactImage;

            GameObject findeButton = newArtefact.transform.Find("Button").gameObject;
            Button artefactButton = findeButton.GetComponent<Button>();
            artefactButton.onClick.AddListener(
                delegate {
                    // artefactStat is a fresh local on each pass, so every button improves its own
                    // artefact.
                    ArtefactsController.instance.ImproveArtefact(artefactStat.artefactID);
                }
            );

            artefactWindows.Add(artefactStat.artefactID, newArtefact);
            // Every panel starts hidden; the ReView after the loop shows only the ones that have a
            // level.
            newArtefact.SetActive(false);
        }
        ReView();
    }

    void Update()
    {

    }
}
