/*
 * Rewarded-video menu that rewrites its title, description and watch-button text from
 * LocalizationText every frame, so a language change appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardedVideoUi : Menu
{

    public Text menuName;
    public Text Description;
    public Text watchtext;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        menuName.text = LocalizationText.GetText("rewardedVideoMenu");
        Description.text = LocalizationText.GetText("rewardedDescription");
        watchtext.text = LocalizationText.GetText("watch");
    }
}
