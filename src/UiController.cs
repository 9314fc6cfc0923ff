/*
 * Scene-wide UI singleton. Each frame it copies game state into texts and bar shaders: energy,
 * credits, rates, artefact parts, XP, zone and the main target's HP. Awake sets the static
 * instance and creates the dictionaries. Start fills menuDict from the children of menus, keyed by
 * menuID, so the menu methods work only after Start has run. Update also rebuilds clickDisabled
 * and bottomMenuActive from whichever menus are active. The remaining methods toggle entries of
 * menuDict, spawn pooled floating numbers and pop-ups, and report the best zone before opening the
 * leaderboard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class UiController : MonoBehaviour
{

	//This class handles updating all UI in scene,
    public static UiController instance { get; private set; }

    [Tooltip("This value shows current gold, changes based on currentGold value")]
    public GameObject goldTextUI;
	[Tooltip("This value shows current gold per second, changes baed on goldPerSecondTotal value")]
    public GameObject goldPerSecondUI;
    [Tooltip("This value shows current XP, changes baed on currentExp value")]
    public GameObject xpUI;

    [Tooltip("Parent object for energy bar UI elements")]
    public GameObject energyBar;

    [Tooltip("Parent bar for XP bar UI elements")]
    public GameObject xpBar;
	
    [Tooltip("Parent holder object for HP bar and HP Text elements")]
    public GameObject hp;
    [Tooltip("Parent object for HP bar")]
    public GameObject hpBar;
    [Tooltip("This value shows Planets max and current HP value as a text, changes baed on maxHP and currentHP value")]
    public GameObject currentHP;

    [Tooltip("This value shows player level as a text, changes baed on maxHP and currentHP value")]
    public GameObject currentLevel;

    [Tooltip("This value shows player skill points as a text")]
    public GameObject skillPoints;

    [Tooltip("This value shows amount of damage each click")]
    public GameObject clickAmountShown;

    [Tooltip("This value shows amount of gold each click")]
    public GameObject creditAmountShown;
    [Tooltip("Text that appears when player levels up")]
    public GameObject levelUP;
    
    public GameObject artefactsShow;

    public GameObject mainMenu;

    [Tooltip("parent of all menus")]
	public GameObject menus;

    //popup
	public GameObject popUpWindow;

    //timer ui
    public GameObject timeLeft;
    //timer bars
    public GameObject timeLeftBar;

    //for showing rewarded video ui
    public GameObject rewardedVideo;

    //ui text
    public GameObject infoWindow;

    public GameObject changeGalaxy;

    //planet name
    public GameObject spaceObjectName;

    //galaxyname
    public GameObject galaxyName;
    public GameObject starSystemName;
    public GameObject idleGoldCollection;
    public Text energyText;
    public GameObject danger;
	
	/// <summary>
	/// When true, the next Update calls ReView on every menu in menuDict once and then clears the
	/// flag.
	/// </summary>
	public bool firstUpdate;
	
	
	//material for different bars (to allow for different ratios)
	public Material hpMaterial;
	/// <summary>
	/// Bars are filled by setting _CutoffX on these materials to a ratio from 0 to 1, not by
	/// scaling transforms. For example, 40 energy of 160 gives 0.25.
	/// </summary>
	public Material energyMaterial;
	public Material xpMaterial;
	
	
	//Text objects
	
	[Tooltip("Skill point text")]
    public Text skillPointText;
	/// <summary>
	/// Start replaces these Text references with the Text components found on skillPoints, xpUI,
	/// currentLevel and galaxyName. Those objects need a Text component for Update's assignments to
	/// work.
	/// </summary>
	public Text currentXP;
	public Text LevelText;
    public Text galaxyNameText;
    public TextMeshProUGUI totalCredits;
    public TextMeshProUGUI creditsPerSecond;
    public TextMeshProUGUI artefactParts;
    public TextMeshProUGUI minePerSecond;
    
    
    [Header("Main Menu")]
	
    //bool to check if click is valid (check if buttons are active, if so UI is being touched)

    public bool clickDisabled;

    //bool to check if bottom menu is active, checks for every menu that is active and set to true
    //the menu will have its bool true in its script instance
    public bool bottomMenuActive;
    //a list of menus, used to turn them on and off
    public Dictionary<int, GameObject> menuDict;
    public Dictionary<int, Menu> menuScriptDict;
    /// <summary>
    /// Runs before any Start, so other scripts can use UiController.instance from their own Start.
    /// menuDict stays empty until this object's Start runs.
    /// </summary>
    private void Awake()
    {
        menuDict = new Dictionary<int, GameObject>();
        menuScriptDict = new Dictionary<int, Menu>();
        instance = this;
    }

    public PurchaseMenu purchaseMenu;
    /// <summary>
    /// Every direct child of menus must carry a Menu component, whose menuID becomes the key. Two
    /// children with the same ID make Dictionary.Add throw. IDs 1, 2, 3 and 5 must exist, because
    /// ChangeLanguage and OpenMenu index them directly.
    /// </summary>
    void Start()
    {
		//fill menu Dictionary
        foreach (Transform child in menus.transform)
        {
            Menu m = child.gameObject.GetComponent<Menu>();

            menuDict.Add(m.menuID, child.gameObject);

        }
		//Assign objects with text
        skillPointText = skillPoints.GetComponent<Text>();
        currentXP = xpUI.GetComponent<Text>();
        LevelText = currentLevel.GetComponent<Text>();
        galaxyNameText = galaxyName.GetComponent<Text>();

    }
    
    public void ReView()
    {
        
    }
    /// <summary>
    /// Applies the language, stores it in the game state and saves, recalculates the stats so the
    /// features' descriptions are made in it, then calls ReView on menus 3, 2, 1 and 5.
    /// </summary>
    public void ChangeLanguage(string language)
    {
        LocalizationText.SetLanguage(language);
        GameController.instance.RecalculateStats();
        GameState.instance.language = language;
        SaveLoad.saveGameState();
        instance.menuDict[3].GetComponent<Menu>().ReView();
        instance.menuDict[2].GetComponent<Menu>().ReView();
        instance.menuDict[1].GetComponent<Menu>().ReView();
        instance.menuDict[5].GetComponent<Menu>().ReView();
    }
    void Update()
    {
        
        // Refreshed every frame as current over max, each part passed through NumberFormater.
        energyText.text =NumberFormater.FormatNumber(GameState.instance.currentEnergy) + "/" + NumberFormater.FormatNumber(GameState.instance.maxEnergy);
        //update  each menu insted of calling it every time for better performance
        if (firstUpdate)
        {
            // Clearing firstUpdate inside the loop does not stop it, because the foreach still
            // visits every entry.
            foreach (KeyValuePair<int, GameObject> kvp in menuDict)
            {
                Menu m = kvp.Value.GetComponent<Menu>();
                m.ReView();
                firstUpdate = false;
            }
        }
        if(timeLeft.activeSelf)
        {
            // Bar width is the current location's remaining time over its total time; for example,
            // 15 of 60 gives an x scale of 0.25. The height stays fixed at 0.05.
            timeLeftBar.transform.localScale = new Vector3((LocationController.instance.locationsDict[LocationController.instance.currentLocation].GetComponent<Location>().timeLeft)/(LocationController.instance.locationsDict[LocationController.instance.currentLocation].GetComponent<Location>().timeTotal),.05f,1);
        }
        // Both flags are cleared and rebuilt every frame from the menus active now. Closing the
        // last click-blocking menu therefore re-enables clicks on the next frame.
        clickDisabled = false;
        
        bottomMenuActive = false;
        foreach (KeyValuePair<int, GameObject> kvp in menuDict)
        {
            Menu m = kvp.Value.GetComponent<Menu>();
            if (m.clickDisabled && kvp.Value.activeSelf)
            {
                clickDisabled = true;
            }
            if (m.bottomMenu && kvp.Value.activeSelf)
            {
                bottomMenuActive = true;
            }
            
            
        }


        // Throughout this class, TMP sprite index 0 goes after credits, 1 after mined amounts and
        // damage, and 2 after artefact parts.
        totalCredits.text = NumberFormater.FormatNumber((GameState.instance.creditTotal)) + " <sprite=0>";

        creditsPerSecond.text = NumberFormater.FormatNumber((GameController.instance.creditPerSecondTotal)) + " <sprite=0>/" + LocalizationText.GetText("sec");
        minePerSecond.text = NumberFormater.FormatNumber((GameController.instance.minePerSecondAmountTotal)) + "  <sprite=1>/" + LocalizationText.GetText("sec");

        artefactParts.text = GameState.instance.artefactParts.ToString() + " <sprite=2>";
        
		skillPointText.text = "Skill Points: " + GameState.instance.skillPoint.ToString();
        // XP percent is currentExp over expToLevel times 100, shown with no decimals; for example,
        // 45 of 60 gives "75%".
        currentXP.text = (GameState.instance.currentExp / GameState.instance.expToLevel * 100).ToString("0") + "%";
        Location l = LocationController.instance.locationsDict[LocationController.instance.currentLocation].GetComponent<Location>();
        // In location 0, levels are grouped in twenties, and a multiple of 20 shows as the last
        // step of the zone below it. With whole-number levels, 45 shows "Zone: 3 - 5" and 40 shows
        // "Zone: 2 - 20".
        if (LocationController.instance.currentLocation == 0)
        {
            if (l.currentLevel % 20 != 0)
            {
                LevelText.text = "Zone: " + ((l.currentLevel / 20) + 1).ToString() + " - " + (l.currentLevel % 20);
            }
            else
            {
                LevelText.text = "Zone: " + ((l.currentLevel / 20)) + " - " + (20) + " ";
            }
        }
        else
        {
            // Other locations show the level number on its own.
            LevelText.text = "Zone: " + (l.currentLevel).ToString();
        }

        galaxyNameText.text = LocationController.instance.galaxyName;

       
        // The HP holder and the target name stay visible while at least one planet exists and are
        // hidden when none remain.
        if (LocationController.instance.currentPlanetAmount >= 1)
        {
            hp.SetActive(true);
            spaceObjectName.SetActive(true);
        }
        if(LocationController.instance.currentPlanetAmount == 0)
        {
            hp.SetActive(false);
            spaceObjectName.SetActive(false);
        }
        //update hp
        if(LocationController.instance.mainTarget.activeSelf)
        {
            Text hpText = currentHP.GetComponent<Text>();
            Planet targetScript = LocationController.instance.mainTarget.GetComponent<Planet>();
            Text nameText = spaceObjectName.GetComponent<Text>();
            nameText.text = targetScript.nameToShow;
            hpText.text = (NumberFormater.FormatNumber(targetScript.currentHP)).ToString();


            // The HP fill changes only while HP is above zero, so at zero the bar keeps its last
            // ratio. For example, 250 of 1000 HP gives 0.25.
            if (targetScript.currentHP > 0)
            {
                hpMaterial.SetFloat("_CutoffX", (float)(targetScript.currentHP / targetScript.maxHP));
            }
        }
		//updates bars through shader material instead of scale
        xpMaterial.SetFloat("_CutoffX",(float)((GameState.instance.currentExp) / GameState.instance.expToLevel));
        energyMaterial.SetFloat("_CutoffX", (float)((GameState.instance.currentEnergy) / GameState.instance.maxEnergy));
    }
    /// <summary>
    /// Turning timeLeft on makes Update start scaling timeLeftBar every frame.
    /// </summary>
    public void TimerShow(bool show)
    {
        if(show)
        {
            timeLeft.SetActive(true);  
        }
        else
        {
            timeLeft.SetActive(false);
        }
    }

    /// <summary>
    /// A nonzero menuId closes every other menu, while menuId 0 leaves the others as they are. The
    /// chosen menu toggles. If it was closed, it gets ReView and is opened, and menus 3, 2, 1 and 5
    /// get ReView too. If it was open, it is closed. A nonzero ID missing from menuDict closes
    /// every menu and opens none.
    /// </summary>
    public void OpenMenu(int menuId)
    {
		//hide bottom menu
        foreach (KeyValuePair<int, GameObject> kvp in menuDict)
        {
            if (kvp.Key != menuId && menuId != 0)
            {
                kvp.Value.SetActive(false);
            }
			//open sub menu
            if (kvp.Key == menuId)
            {
                //check if object is open
                if (!kvp.Value.activeSelf)
                {
                    Menu m = kvp.Value.GetComponent<Menu>();
                    m.ReView();
                    kvp.Value.SetActive(true);
                    instance.menuDict[3].GetComponent<Menu>().ReView();
                    instance.menuDict[2].GetComponent<Menu>().ReView();
                    instance.menuDict[1].GetComponent<Menu>().ReView();
                    instance.menuDict[5].GetComponent<Menu>().ReView();
                }
                else
                {
                    kvp.Value.SetActive(false);
                }
            }
        }
    }
	//opens main menu, close all others
    public void mainMenuclicked()
    {
        // Saves first, then closes every menu except 0 and toggles menu 0.
        SaveLoad.saveGameState();
        //hide bottom menu
        foreach (KeyValuePair<int, GameObject> kvp in menuDict)
        {
            if (kvp.Key != 0)
            {
                kvp.Value.SetActive(false);
            }
            
            if (kvp.Key == 0)
            {
                if (kvp.Value.activeSelf)
                {
                    kvp.Value.SetActive(false);
                }
                else
                {
                    kvp.Value.SetActive(true);
                   
                }
            }
        }
    }
	//closes sub menus and the main menu
    public void closeSubMenus()
    {
        //hide bottom menu
        foreach (KeyValuePair<int, GameObject> kvp in menuDict)
        {
            // Closes every menu except 0. For menu 0, the second check sees the state the first
            // check just set, so it always ends closed.
            if (kvp.Key != 0)
            {
                kvp.Value.SetActive(false);
            }
            if (kvp.Key == 0)
            {
                //check if object is open
                if (!kvp.Value.activeSelf)
                {
                    kvp.Value.SetActive(true);

                }
                if (kvp.Value.activeSelf)
                {
                    kvp.Value.SetActive(false);
                }
            }
        }
    }
    
    
    public void OnMine(double damage)
    {   
        //spawn damage ui elements
        //pass damage amount to UI element
        GameObject go = ObjectPool.Spawn(clickAmountShown, clickAmountShown.transform.position, clickAmountShown.transform.rotation);
        DamageUi d = go.GetComponent<DamageUi>();
        d.OnStart();

        TextMeshProUGUI newtext = go.GetComponent<TextMeshProUGUI>();
        newtext.text = NumberFormater.FormatNumber(damage).ToString() + " <sprite=1>";
    }

    public void OnLevelUP()
    {
        // Creates a new level-up object on each call. SetParent with false keeps its local layout
        // relative to the load canvas.
        GameObject levelUi = Instantiate(levelUP);
        Text level = levelUi.GetComponent<Text>();
        level.transform.SetParent(GameController.instance.loadCanvas.transform, false);
    }

//google play leaderboard
    public void ShowLeaderBoard()
    {
       
        // Without sign-in, this only calls Authenticate and shows nothing. When signed in and
        // highestZone is above highestPostedZone, the score is reported first. The callback then
        // records the posted zone if the report succeeded, and opens the board. Otherwise the
        // board opens at once.
        if (PlayServices.instance.Authenticated)
        {
            if (GameState.instance.highestPostedZone < GameState.instance.highestZone)
            {
                Social.ReportScore((long)GameState.instance.highestZone, GPS.leaderboard_zones_cleared, success =>
                {
                    if (success) GameState.instance.highestPostedZone = GameState.instance.highestZone;
                    PlayServices.instance.ShowLeaderboardUI();
                });  
            }
            else
            {
                PlayServices.instance.ShowLeaderboardUI(); 
            }
        }
        else
        {
            PlayServices.instance.Authenticate();
        }
        Debug.Log("shown");
    }
	//close all menu
    public void CloseAll()
    {
        Debug.Log("close");
        // Hides only these four objects; menus under menus other than these are left unchanged.
        mainMenu.SetActive(false);
        rewardedVideo.SetActive(false);
        infoWindow.SetActive(false);
        changeGalaxy.SetActive(false);
    }
	
    public void ShowPopUpMenu(string name, string description)
    {
        // Creates a new pop-up on each call. x comes from the instance's positionX and y from the
        // pointer height plus offSetY. The pop-up's own Start may move it again to a held touch.
        GameObject newPopup = Instantiate(popUpWindow);
        newPopup.transform.SetParent(GameController.instance.loadCanvas.transform);
        PopUpWindow pop = newPopup.GetComponent<PopUpWindow>();
        newPopup.transform.position = new Vector3(pop.positionX, Input.mousePosition.y + pop.offSetY, 0);
        pop.nameText.text = name;
        pop.descriptionText.text = description;
    }
	public void ShowInfoWindow(string name, string description)
    {
        // Reuses the single infoWindow object instead of creating one, so a later call replaces
        // the texts shown.
        infoWindow.SetActive(true);
        PopUpWindow pop = infoWindow.GetComponent<PopUpWindow>();
        pop.nameText.text = name;
        pop.descriptionText.text = description;
    }

    public void ShowCreditAmount(double credits, Vector3 position)
    {
        // Unlike OnMine, this spawns at the caller's position rather than the template's, and
        // labels the amount with sprite 0.
        GameObject go = ObjectPool.Spawn(creditAmountShown, position, creditAmountShown.transform.rotation);
        CreditUI c = go.GetComponent<CreditUI>();
        c.OnStart();

        TextMeshProUGUI newtext = go.GetComponent<TextMeshProUGUI>();
        newtext.text = NumberFormater.FormatNumber(credits) + " <sprite=0>";
    }
    public void ShowArtefactAmount(float artefacts, Vector3 position)
    {
        // Same flow as ShowCreditAmount, using the artefactsShow template and sprite 2.
        GameObject go = ObjectPool.Spawn(artefactsShow, position, artefactsShow.transform.rotation);
        CreditUI c = go.GetComponent<CreditUI>();
        c.OnStart();

        TextMeshProUGUI newtext = go.GetComponent<TextMeshProUGUI>();
        newtext.text = NumberFormater.FormatNumber(artefacts) + " <sprite=2>";
    }
}
