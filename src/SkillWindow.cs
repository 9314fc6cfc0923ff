/*
 * Shows a panel for each Skill under GameController.instance.skills, placed by skillID, with a
 * button that spends a point through AllocateSkillPoint. ReView fills each panel's name,
 * description, requirement and level, shows every button only while GameState.instance.skillPoint
 * is above zero, and hides skills whose requiredLevel exceeds the player level. The header is the
 * localized title followed by the remaining points. ReView runs after each panel is added in
 * Start; Update is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SkillWindow : Menu {
    public GameObject skillWindow;
    public GameObject panelSkill;
    public GameObject panel;

    public float transformX;
    public float transformY;
    public float offSet;

    public Text skillPointsText;

    public Text menuName;


    /// <summary>
    /// Keyed by skillID. The same key indexes skillsDict and skillsState, and builds the
    /// localization key.
    /// </summary>
    public Dictionary<int, GameObject> skillWindows = new Dictionary<int, GameObject>();

    public override void ReView()
    {

        foreach(KeyValuePair<int, GameObject> window in skillWindows)
        {
            Skill skill = GameController.instance.skillsDict[window.Key].gameObject.GetComponent<Skill>();

            GameObject findeText1 = window.Value.transform.Find("Name").gameObject;
            Text skillName = findeText1.GetComponent<Text>();
            // window.Key is the skillID, so the key for skill 3 is "skill_3".
            skillName.text = LocalizationText.GetText("skill_" + window.Key.ToString());

            GameObject findeText2 = window.Value.transform.Find("Description").gameObject;
            TextMeshProUGUI mineDescription = findeText2.GetComponent<TextMeshProUGUI>();
            mineDescription.text = skill.description;

            GameObject findeText3 = window.Value.transform.Find("Requirement").gameObject;
            Text mineRequirement = findeText3.GetComponent<Text>();
            mineRequirement.text = skill.requirement;

            GameObject findeButton = window.Value.transform.Find("Button").gameObject;
            // All buttons share one condition, so with zero points no skill can be upgraded from
            // this window.
            if (GameState.instance.skillPoint > 0)
            {
                findeButton.SetActive(true);
            }
            else
            {
                findeButton.SetActive(false);
            }

            GameObject findeText4 = window.Value.transform.Find("Level").gameObject;
            Text mineLevel = findeText4.GetComponent<Text>();
            mineLevel.text = GameState.instance.skillsState[window.Key].level.ToString();

            // With requiredLevel 5, the panel is hidden at player level 4 and shown at level 5.
            // This is checked on every ReView, so hidden panels come back as the player levels up.
            if(skill.requiredLevel > GameState.instance.playerLevel)
            {
                window.Value.SetActive(false);
            }
            else
            {
                window.Value.SetActive(true);
            }
        }
        // The remaining points are appended directly after the localized title.
        skillPointsText.text = LocalizationText.GetText("SkillMenuName") + GameState.instance.skillPoint.ToString();
    }

    void Start ()
    {
        foreach (Transform child in GameController.instance.skills.transform)
        {

            Skill skillStat = child.gameObject.GetComponent<Skill>();

            GameObject newSkill;
            newSkill = Instantiate(panelSkill);
            newSkill.transform.SetParent(skillWindow.transform, false);
            RectTransform newPosition = newSkill.GetComponent<RectTransform>();

            // Skills stack by id. With transformY 50 and offSet -110, skill 2 sits at y = -170.
            newPosition.anchoredPosition = new Vector2(transformX, transformY + offSet * skillStat.skillID);

            GameObject findeImage = newSkill.transform.Find("Image").gameObject;
            Image skillImage = findeImage.GetComponent<Image>();
            skillImage.sprite = skillStat.skillImage;

            GameObject findeButton = newSkill.transform.Find("Button").gameObject;
            Button upgradeButton = findeButton.GetComponent<Button>();
            upgradeButton.onClick.AddListener(
                delegate {
                    // skillStat is a per-iteration local, so each button allocates its own skill.
                    GameController.instance.AllocateSkillPoint(skillStat.skillID);
                }
            );

            skillWindows.Add(skillStat.skillID, newSkill);
            // Because ReView runs inside the loop, every panel built so far is refreshed again
            // after each Add.
            ReView();
        }

    }

    // Update is called once per frame
    void Update () {
		
	}
}
