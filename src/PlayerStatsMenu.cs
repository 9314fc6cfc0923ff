/*
 * Fills the player statistics menu, where each of eight stats has a value Text and a title Text.
 * ReView localizes every title with a key equal to that field's name and formats every value
 * through NumberFormater. Start and Update do nothing, so the screen shows the state from the last
 * ReView call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatsMenu : Menu {

    public Text currentCredits;
    public Text totalCredits;
    public Text minePerClick;
    public Text minePerSecond;
    public Text creditPerSecond;
    public Text currentLevel;
    public Text spaceOjectDestroyed;
    public Text shardCollected;

    public Text currentCreditsTitle;
    public Text totalCreditsTitle;
    public Text minePerClickTitle;
    public Text minePerSecondTitle;
    public Text creditPerSecondTitle;
    public Text currentLevelTitle;
    public Text spaceOjectDestroyedTitle;
    public Text shardCollectedTitle;

    /// <summary>
    /// menuName is also refreshed in ReView, with the same key MainMenu uses for its stats label.
    /// </summary>
    public Text menuName;


    public override void ReView()
    {
        menuName.text = LocalizationText.GetText("statsMenuName");
        currentCreditsTitle.text = LocalizationText.GetText("currentCreditsTitle");
        totalCreditsTitle.text = LocalizationText.GetText("totalCreditsTitle");
        minePerClickTitle.text = LocalizationText.GetText("minePerClickTitle");
        minePerSecondTitle.text = LocalizationText.GetText("minePerSecondTitle");
        creditPerSecondTitle.text = LocalizationText.GetText("creditPerSecondTitle");
        currentLevelTitle.text = LocalizationText.GetText("currentLevelTitle");
        spaceOjectDestroyedTitle.text = LocalizationText.GetText("spaceOjectDestroyedTitle");
        shardCollectedTitle.text = LocalizationText.GetText("shardCollectedTitle");


        // Credits, level, destroyed objects and shards come from GameState.instance. Per-click and
        // per-second rates come from GameController.instance.
        currentCredits.text = NumberFormater.FormatNumber(GameState.instance.creditTotal).ToString();
        totalCredits.text = NumberFormater.FormatNumber(GameState.instance.totalCreditCollected).ToString();
        // minePerClick shows GameController's mineAmount, and the per-second lines show totals
        // kept there.
        minePerClick.text = NumberFormater.FormatNumber(GameController.instance.mineAmount).ToString();
        minePerSecond.text = NumberFormater.FormatNumber(GameController.instance.minePerSecondAmountTotal).ToString();
        creditPerSecond.text = NumberFormater.FormatNumber(GameController.instance.creditPerSecondTotal).ToString();
        currentLevel.text = NumberFormater.FormatNumber(GameState.instance.playerLevel).ToString();
        spaceOjectDestroyed.text = NumberFormater.FormatNumber(GameState.instance.spaceObjectDestroyed).ToString();
        shardCollected.text = NumberFormater.FormatNumber(GameState.instance.shardCollected).ToString();
    }

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {

    }
}
