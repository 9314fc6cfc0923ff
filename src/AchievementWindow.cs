/*
 * Builds one UI panel for each Achievement found under GameController.instance.achivements and
 * keeps its texts and upgrade button in step with that achievement. Start clones the
 * panelAchievement prefab per child, stacks it by id, sets its image once, wires its UpgradeButton
 * to GameController.instance.CollectAchievement with that id, and stores it in achievementWindows.
 * ReView walks that dictionary, asks each Achievement to Review and copies its localized name,
 * description, requirement and upgradeAvailable flag into the children named Name, Description,
 * Requirement and UpgradeButton. Update repeats ReView every frame while the object is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AchievementWindow : Menu
{
    public GameObject achievementWindow;
    public GameObject panelAchievement;
    public GameObject panel;

    public float transformX;
    public float transformY;
    public float offSet;

    public Text menuName;

    /// <summary>
    /// Keyed by achievement id. Add throws on a duplicate id, and each key must also exist in
    /// GameController.instance.achievementDict, or ReView fails.
    /// </summary>
    public Dictionary<int, GameObject> achievementWindows = new Dictionary<int, GameObject>();
	
	public override void ReView()
    {
        menuName.text = LocalizationText.GetText("AchievementMenuName");

        foreach (KeyValuePair<int, GameObject> window in achievementWindows)
        {
            // Review runs before description, requirementAchievement and upgradeAvailable are
            // read, so the values below come after it.
            Achievement achievement = GameController.instance.achievementDict[window.Key].gameObject.GetComponent<Achievement>();
            achievement.Review();

			// Children are looked up by exact name. If the prefab lacks one, Find returns null and
			// reading .gameObject throws.
			GameObject findeText1 = window.Value.transform.Find("Name").gameObject;
			Text achievementName = findeText1.GetComponent<Text>();
            achievementName.text = LocalizationText.GetText("achievement_"+achievement.id.ToString());

            GameObject findeText2 = window.Value.transform.Find("Description").gameObject;
            TextMeshProUGUI oldAchievementDescription = findeText2.GetComponent<TextMeshProUGUI>();
            oldAchievementDescription.text = achievement.description;

            GameObject findeText3 = window.Value.transform.Find("Requirement").gameObject;
            Text newAchievementRequirement = findeText3.GetComponent<Text>();
            newAchievementRequirement.text = achievement.requirementAchievement;

            GameObject findeButton = window.Value.transform.Find("UpgradeButton").gameObject;
            Text upgradeText = findeButton.GetComponentInChildren<Text>();
            upgradeText.text = LocalizationText.GetText("upgrade");

            // The button is visible only while an upgrade is available, so a click can reach
            // CollectAchievement only then.
            if (achievement.upgradeAvailable)
            {
                findeButton.SetActive(true);
            }
            else
            {
                findeButton.SetActive(false);
            }
        }

    }

	void Start ()
    {

        foreach (Transform child in GameController.instance.achivements.transform)
        {
            Achievement achievementStat = child.gameObject.GetComponent<Achievement>();

            GameObject newAchievement;
            newAchievement = Instantiate(panelAchievement);
            newAchievement.transform.SetParent(achievementWindow.transform, false);
            RectTransform newPosition = newAchievement.GetComponent<RectTransform>();

            // Panels stack by id. With transformY 0 and offSet -120, id 3 sits at y = -360.
            newPosition.anchoredPosition = new Vector2(transformX, transformY + offSet * achievementStat.id);

            GameObject findeImage = newAchievement.transform.Find("Image").gameObject;
            Image achievementImage = findeImage.GetComponent<Image>();
            achievementImage.sprite = achievementStat.image;

            GameObject findeButton = newAchievement.transform.Find("UpgradeButton").gameObject;
            Button achievementButton = findeButton.GetComponent<Button>();
            // achievementStat is declared inside the loop body, so each listener captures its own
            // achievement's id.
            achievementButton.onClick.AddListener(
                delegate {
					GameController.instance.CollectAchievement(achievementStat.id);
                }
            );

            achievementWindows.Add(achievementStat.id, newAchievement);
            // Because this sits inside the loop, every panel built so far is refreshed again after
            // each Add.
            ReView();
        }
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (gameObject.activeSelf)
        {
            // Without this per-frame refresh, panels would not reflect new achievement state while
            // the window is open.
            ReView();
        }
    }
}
