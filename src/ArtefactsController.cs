/*
 * Handles artefact purchases paid with GameState.artefactParts. GetNewArtefact unlocks a random
 * artefact still at level 0, and ImproveArtefact raises the level of a chosen one. Both
 * recalculate all stats and refresh menus after a purchase. Update recounts owned artefacts every
 * frame and keeps the unlock price in step with that count.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArtefactsController : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it is null until this component has started.
    /// </summary>
    public static ArtefactsController instance { get; private set; }
    public float baseArtefactCost;
    public float newArtefactCost;
    public float improvmentCost;
    public float activeArtefacts;

    /// <summary>
    /// If parts suffice but every artefact is already owned, nothing is spent; the four menus are
    /// refreshed either way.
    /// </summary>
    public void GetNewArtefact()
    {
        if(GameState.instance.artefactParts >= newArtefactCost)
        {
            List<int> newArtefactsID = new List<int>();
            foreach (KeyValuePair<int, ArtefactState> artefactData in GameState.instance.artefactState)
            {
                if(GameState.instance.artefactState[artefactData.Key].artefactLevel == 0)
                {
                    newArtefactsID.Add(artefactData.Key);
                }
            }

            if(newArtefactsID.Count > 0)
            {
                // Random.Range with int arguments excludes the upper bound, so the index is always
                // a valid position in the candidate list.
                int id = Random.Range(0, newArtefactsID.Count);
                GameState.instance.artefactState[newArtefactsID[id]].artefactLevel += 1;
                GameController.instance.RecalculateStats();
                
                GameState.instance.artefactParts -= newArtefactCost;
            }
            UiController.instance.menuDict[3].GetComponent<Menu>().ReView();
            UiController.instance.menuDict[2].GetComponent<Menu>().ReView();
            UiController.instance.menuDict[1].GetComponent<Menu>().ReView();
            UiController.instance.menuDict[5].GetComponent<Menu>().ReView();
        }
    }

    /// <summary>
    /// Charges the artefact's linear price (startPrice × level) from its last recalculation; the
    /// following RecalculateStats raises that price for the new level.
    /// </summary>
    public void ImproveArtefact(int artefactID)
    {
        Artefact artefact = GameController.instance.artefactDict[artefactID].GetComponent<Artefact>();
        if(artefact.currentPrice <= GameState.instance.artefactParts)
        {
            GameState.instance.artefactState[artefactID].artefactLevel += 1;
            GameState.instance.artefactParts -= artefact.currentPrice;
            GameController.instance.RecalculateStats();
            Menu artefectMenu = UiController.instance.menuDict[5].GetComponent<Menu>();
            artefectMenu.ReView();
        }
    }

    void Start () {
        instance = this;
	}

    	// Update is called once per frame
	void Update () {
        activeArtefacts = 0;

        foreach (KeyValuePair<int, ArtefactState> artefactState in GameState.instance.artefactState)
        {
            if(artefactState.Value.artefactLevel > 0)
            {
                activeArtefacts++;
            }
        }

        // Each owned artefact adds 5 to the unlock price: a base of 10 with three owned gives 25.
        float cost = baseArtefactCost + activeArtefacts * 5f;
        // Menu 5 is refreshed only when the price actually changes, not on every frame.
        if (cost != newArtefactCost)
        {
            newArtefactCost = cost;
            UiController.instance.menuDict[5].GetComponent<Menu>().ReView();
        }

    }
}
