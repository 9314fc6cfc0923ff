// The game's two scenes, built in code as the engine would load them from scene files: the plainest
// that runs every job, with blank sprites and made-up names and numbers. Scene order is creation
// order, so what others read in their Awake or Start is created first.
using GAF.Core;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The ship's X, every planet and shard start point, and the pop-up's X are taken from this
    /// point.
    /// </summary>
    public const float CenterX = 400, CenterY = 700;

    /// <summary>
    /// The builders are passed as delegates rather than called, so a scene's objects are created
    /// only when Host runs its builder.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene(0, "Menu", BuildMenu);
        Host.RegisterScene(1, "Fountain", BuildFountain);
    }

    /// <summary>
    /// A null parent leaves the object at the root of the scene. Passing false to SetParent keeps
    /// the new child's local values, which are still the defaults, so it sits at its parent's
    /// origin.
    /// </summary>
    static GameObject Obj(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Each call creates its own GameObject, so any second component on the same object is added
    /// later through AddComponent.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static TextMeshProUGUI Tmp(string name, GameObject parent) => Add<TextMeshProUGUI>(name, parent);

    /// <summary>
    /// A null action leaves onClick with no listener. The Site button gets its listener afterwards,
    /// and the panel buttons stay without one.
    /// </summary>
    static Button Btn(string name, GameObject parent, UnityAction action)
    {
        Button button = Add<Button>(name, parent);
        if (action != null) button.onClick.AddListener(action);
        return button;
    }

    /// <summary>
    /// Returns the same object it deactivated, so creation calls can be wrapped inline, as in
    /// Hidden(Obj(...)).
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Sets the world position with z at 0.
    /// </summary>
    static void Place(GameObject go, float x, float y) => go.transform.position = new Vector3(x, y, 0);

    /// <summary>
    /// PlayServices and StartMenu come before the canvas. Only the Menu panel stays active; the
    /// credits and loading panels start hidden.
    /// </summary>
    static void BuildMenu()
    {
        PlayServices services = Add<PlayServices>("PlayServices", null);
        StartMenu start = Add<StartMenu>("StartMenu", null);
        GameObject canvas = Obj("Canvas", null);
        start.menu = Obj("Menu", canvas);
        // startText is the Text inside the Play button, not a separate label. The same pattern
        // gives leaderBoardText below.
        start.startText = Label("Text", Btn("Play", start.menu, start.startGame).gameObject);
        Btn("Credits", start.menu, start.Credits);
        Btn("DeleteSave", start.menu, start.deleteSaveGame);
        start.leaderBoardText = Label("Text", Btn("Leaderboard", start.menu, start.ShowLeaderBoard).gameObject);
        start.credits = Hidden(Obj("CreditsPanel", canvas));
        Label("Text", start.credits, "Idle space mining. Scripts and scenes by the team.");
        Btn("Back", start.credits, start.mainMenu);
        start.loading = Hidden(Obj("Loading", canvas));
        start.loadingText = Label("Text", start.loading);
    }

    /// <summary>
    /// The order is state, level, sound, ship, game data, artefacts, idle, click effect, locations,
    /// UI, saving, input, borders. UI wiring reads objects made earlier, such as the ship module
    /// children.
    /// </summary>
    static void BuildFountain()
    {
        GameState state = Add<GameState>("GameState", null);
        state.musicValue = 1;
        state.soundValue = 1;
        state.language = "EN";
        state.maxEnergy = 100;

        LevelController level = Add<LevelController>("LevelController", null);
        level.baseExp = 10;
        level.baseClickExp = 1;
        level.baseShardExp = 1;
        level.baseSpaceObjectExp = 2;

        SoundController sound = Add<SoundController>("SoundController", null);
        sound.music = Add<AudioSource>("Music", sound.gameObject);
        sound.sfx = Add<AudioSource>("Sfx", sound.gameObject);
        sound.miningLaser = new AudioClip { name = "laser" };
        sound.explosion = new AudioClip { name = "explosion" };
        sound.LevelUp = new AudioClip { name = "level up" };
        sound.backgroundTheme = new AudioClip { name = "theme" };

        ShipController ship = Add<ShipController>("Ship", null);
        // The ship sits at (400, 250), below the (400, 700) point where planets appear.
        Place(ship.gameObject, CenterX, 250);
        ship.gameObject.AddComponent<CircleCollider2D>().radius = 60;
        ship.speed = 0.5f;
        ship.speedMenu = 2;
        ship.rotationDirection = 1;
        ship.modules = Obj("Modules", ship.gameObject);
        // The loop is inclusive, giving nine animations numbered 0 to 8, one for each ship module
        // id that BuildGameData makes.
        for (int i = 0; i <= 8; i++)
        {
            ShipModuleGAF animation = Add<ShipModuleGAF>("Module" + i, ship.modules);
            animation.animationId = i;
            // Mine boost, cannon and shard root (4, 6, 8) play their animations only while they act.
            animation.activateAndPlay = i != 0 && i != 4 && i != 6 && i != 8;
            // Each module animation has its own clip child, which starts inactive.
            Hidden(Add<GAFBakedMovieClip>("Animation", animation.gameObject).gameObject);
        }

        // This must run before BuildHud, which finds the ability modules by their child index
        // under game.shipModules.
        GameController game = BuildGameData();
        ArtefactsController artefacts = Add<ArtefactsController>("ArtefactsController", null);
        artefacts.baseArtefactCost = 2;
        IdleFarming idle = Add<IdleFarming>("IdleFarming", null);
        idle.maxIdleTimeMinutes = 60;
        idle.minIdleTimeMinutes = 5;
        idle.factor = 1;
        // The object Host.Prefab returns is the one both the mouse and the touch controls hold as
        // their click effect.
        GameObject click = Host.Prefab(Obj("ClickEffect", null));
        click.AddComponent<Click>().lifeTime = 0.3f;
        // The returned controller is not kept. The HUD's Next and Previous buttons reach it
        // through LocationController.instance.
        BuildLocations();

        UiController ui = Add<UiController>("UiController", null);
        GameObject canvas = Obj("Canvas", null);
        // The game keeps the same canvas that all HUD, menus and windows are built under.
        game.loadCanvas = canvas;
        BuildHud(ui, canvas, game);
        BuildMenus(ui, canvas, game, sound, artefacts);
        BuildWindows(ui, canvas, game, idle);

        Add<SaveController>("SaveController", null).saveRate = 10;
        Add<PlayServices>("PlayServices", null);
        ControlsPC mouse = Add<ControlsPC>("ControlsPC", null);
        mouse.click = click;
        mouse.clickRate = 0.1f;
        TouchControls touch = Add<TouchControls>("TouchControls", null);
        touch.click = click;
        touch.clickRate = 0.1f;
        BuildBorders();
    }

    /// <summary>
    /// Each kind of game data gets its own child container under GameController. Children are added
    /// in id order, so child index and id line up.
    /// </summary>
    static GameController BuildGameData()
    {
        GameController game = Add<GameController>("GameController", null);
        game.updateRate = 10;
        game.buildings = Obj("Buildings", game.gameObject);
        game.skills = Obj("Skills", game.gameObject);
        game.achivements = Obj("Achievements", game.gameObject);
        game.shipModules = Obj("ShipModules", game.gameObject);
        // abilities and shipModules are one object, so anything that walks abilities sees the same
        // nine module children.
        game.abilities = game.shipModules;
        game.artefacts = Obj("Artefacts", game.gameObject);

        // The drone costs 3 and has two improvements, unlocked at building levels 2 and 4.
        Building drone = MakeBuilding(game, 0, 3);
        MinePerSecond droneDps = drone.gameObject.AddComponent<MinePerSecond>();
        droneDps.bonusPerLevel = 2;
        droneDps.bonusRate = 1;
        // improvementID runs on across all buildings (drone 0 and 1, station 2 and 3), while
        // localID restarts at 0 for each building.
        MakeImprovement<IncreaseBuildingMPS>(drone, 0, 0, 2, 5).rate = 1;
        MakeImprovement<IncreaseBuildingMPS>(drone, 1, 1, 4, 15).rate = 1;
        Building station = MakeBuilding(game, 1, 10);
        CreditPerSecond stationCps = station.gameObject.AddComponent<CreditPerSecond>();
        stationCps.bonusPerLevel = 1;
        stationCps.bonusRate = 1;
        MakeImprovement<IncreaseBuildingCPS>(station, 2, 0, 2, 30).rate = 1;
        MakeImprovement<IncreaseBuildingCPS>(station, 3, 1, 4, 60).rate = 1;
        // The drill, id 2 at price 40, has mining per second but no improvements.
        MinePerSecond drill = MakeBuilding(game, 2, 40).gameObject.AddComponent<MinePerSecond>();
        drill.bonusPerLevel = 10;
        drill.bonusRate = 1;

        // Skill ids 0 to 2 need player levels 1, 1 and 2.
        MakeSkill(game, 0, 1).gameObject.AddComponent<MineRateFeature>().bonusPerLevel = 0.1f;
        MakeSkill(game, 1, 1).gameObject.AddComponent<TimeBonus>().bonusPerLevel = 5;
        MakeSkill(game, 2, 2).gameObject.AddComponent<CreditPerSecondRate>().bonusPerLevel = 0.1f;

        // Every achievement gets one rising threshold list plus one bonus feature on the same
        // object.
        TotalClicksAchievement clicks = MakeAchievement<TotalClicksAchievement>(game, 0);
        clicks.clicksRequired = new float[] { 5, 25, 100, 500, 2000, 10000 };
        clicks.gameObject.AddComponent<MinePerClick>().bonusPerLevel = 1;
        TotalGoldAchievement gold = MakeAchievement<TotalGoldAchievement>(game, 1);
        gold.totalgoldRequired = new float[] { 10, 100, 1000, 10000, 100000, 1000000 };
        gold.gameObject.AddComponent<CreditPerSecondRate>().bonusPerLevel = 0.05f;
        PlayerLevelAchievement player = MakeAchievement<PlayerLevelAchievement>(game, 2);
        player.playerLevel = new float[] { 2, 5, 10, 20, 40, 80 };
        player.gameObject.AddComponent<MaxEnergy>().bonusPerLevel = 10;
        GalaxyLevelAchievement galaxy = MakeAchievement<GalaxyLevelAchievement>(game, 3);
        galaxy.galaxyLevelRequired = new float[] { 5, 20, 50, 100, 200, 500 };
        galaxy.gameObject.AddComponent<TimeBonus>().bonusPerLevel = 2;
        ShardCollected shards = MakeAchievement<ShardCollected>(game, 4);
        shards.shardCollected = new float[] { 10, 50, 200, 1000, 5000, 20000 };
        shards.gameObject.AddComponent<ShardsNumber>().bonusPerLevel = 1;
        SpaceObjectDestroyed destroyed = MakeAchievement<SpaceObjectDestroyed>(game, 5);
        destroyed.objectDestroyed = new float[] { 5, 25, 100, 500, 2000, 10000 };
        destroyed.gameObject.AddComponent<MineRateFeature>().bonusPerLevel = 0.05f;

        // Module0 is added as a bare MiningLaser, not through MakeModule, so it has no ShipModule
        // component; its price is the laser's own startPrice. Because it is still the first child,
        // MakeModule ids 1 to 8 land at child indexes 1 to 8.
        MiningLaser laser = Add<MiningLaser>("Module0", game.shipModules);
        laser.startPrice = 5;
        laser.gameObject.AddComponent<MinePerClick>().bonusPerLevel = 1;
        // The ability ids 0 to 3 go to modules 1, 4, 6 and 8 in that order. This matches the
        // AbilityButton ids and the button order in BuildHud.
        AutoClicker autoTap = MakeModule<AutoClicker>(game, 1, 10);
        autoTap.abilityID = 0;
        autoTap.clickRate = 0.2f;
        autoTap.baseCost = 10;
        autoTap.bonusPerLevel = 1;
        autoTap.costPerlevel = 2;
        MakeModule<MaxEnergy>(game, 2, 15).bonusPerLevel = 20;
        MakeModule<EnergyRegenFeature>(game, 3, 20).bonusPerLevel = 0.5f;
        MineBoost boost = MakeModule<MineBoost>(game, 4, 25);
        boost.abilityID = 1;
        boost.bonusPerLevel = 1;
        boost.duration = 5;
        boost.energyActivation = 20;
        boost.costPerlevel = 5;
        MakeModule<MinePerClickRate>(game, 5, 30).bonusPerLevel = 0.2f;
        Cannon cannon = MakeModule<Cannon>(game, 6, 35);
        cannon.abilityID = 2;
        cannon.basePower = 10;
        cannon.bonusPerLevel = 5;
        cannon.duration = 1;
        cannon.energyActivation = 30;
        cannon.costPerlevel = 5;
        MakeModule<ShardsNumber>(game, 7, 40).bonusPerLevel = 1;
        ShardRoot root = MakeModule<ShardRoot>(game, 8, 45);
        root.abilityID = 3;
        root.bonusPerLevel = 2;
        root.baseCost = 25;
        root.costPerlevel = 5;

        // Artefact ids 0 to 2 each carry one bonus feature. All three have a start price of 3.
        MakeArtefact(game, 0).gameObject.AddComponent<MinePerClickRate>().bonusPerLevel = 0.1f;
        MakeArtefact(game, 1).gameObject.AddComponent<CreditPerSecondRate>().bonusPerLevel = 0.1f;
        MakeArtefact(game, 2).gameObject.AddComponent<TimeBonus>().bonusPerLevel = 2;
        return game;
    }

    static Building MakeBuilding(GameController game, int id, float price)
    {
        Building building = Add<Building>("Building" + id, game.buildings);
        building.buildingID = id;
        building.startPrice = price;
        return building;
    }

    /// <summary>
    /// The improvement gets its own child under the building. Its buildingID is copied from the
    /// building, so the building's id must already be set, as MakeBuilding does. The feature of
    /// type T is returned so the caller can set its rate.
    /// </summary>
    static T MakeImprovement<T>(Building building, int id, int localId, float requiredLevel, float price) where T : Feature, new()
    {
        Improvement improvement = Add<Improvement>("Improvement" + id, building.gameObject);
        improvement.improvementID = id;
        improvement.buildingID = building.buildingID;
        improvement.localID = localId;
        improvement.requiredBuildingLevel = requiredLevel;
        improvement.startPrice = price;
        return improvement.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The requirement text is built from the level: 2 gives "Player level 2". Every skill caps at
    /// level 5.
    /// </summary>
    static Skill MakeSkill(GameController game, int id, float requiredLevel)
    {
        Skill skill = Add<Skill>("Skill" + id, game.skills);
        skill.skillID = id;
        skill.requiredLevel = requiredLevel;
        skill.requirement = "Player level " + requiredLevel;
        skill.maxSkillLevel = 5;
        return skill;
    }

    /// <summary>
    /// T itself is the achievement component. Every achievement gets the same maxLevel of 5.
    /// </summary>
    static T MakeAchievement<T>(GameController game, int id) where T : Achievement, new()
    {
        T achievement = Add<T>("Achievement" + id, game.achivements);
        achievement.id = id;
        achievement.maxLevel = 5;
        return achievement;
    }

    /// <summary>
    /// ShipModule and the feature T share one object. feature.ability records whether that instance
    /// is an Ability, which BuildHud's GetComponent&lt;Ability&gt; lookups rely on.
    /// </summary>
    static T MakeModule<T>(GameController game, int id, float price) where T : Feature, new()
    {
        ShipModule module = Add<ShipModule>("Module" + id, game.shipModules);
        module.shipModuleID = id;
        module.startPrice = price;
        T feature = module.gameObject.AddComponent<T>();
        feature.ability = feature is Ability;
        return feature;
    }

    static Artefact MakeArtefact(GameController game, int id)
    {
        Artefact artefact = Add<Artefact>("Artefact" + id, game.artefacts);
        artefact.artefactID = id;
        artefact.startPrice = 3;
        return artefact;
    }

    /// <summary>
    /// Builds three shard templates, one artefact piece, the galaxy, the black hole and seven
    /// single-kind pools, all under one Locations container.
    /// </summary>
    static LocationController BuildLocations()
    {
        LocationController controller = Add<LocationController>("LocationController", null);
        controller.locations = Obj("Locations", controller.gameObject);
        controller.delaySpawn = 5;
        // Galaxy names are given as one semicolon-joined text, as are the star system and object
        // names below.
        controller.galaxyNames = new TextAsset("Milky Way;Andromeda;Triangulum");

        GameObject[] shards = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Shard shard = Add<Shard>("Shard" + i, null);
            // The bonus value is i + 1, so the three shards give 1, 2 and 3.
            shard.shardBonusValue = i + 1;
            shard.force = 200;
            shard.gameObject.tag = "Shard";
            shard.gameObject.AddComponent<CircleCollider2D>().radius = 20;
            shard.gameObject.AddComponent<Rigidbody2D>();
            Place(shard.gameObject, CenterX, CenterY);
            // The planets receive the objects that Host.Prefab returns, not the originals.
            shards[i] = Host.Prefab(shard.gameObject);
        }
        ArtefactSpaceObject piece = Add<ArtefactSpaceObject>("ArtefactPiece", null);
        // The artefact piece shares the "Shard" tag. It has a collider but no Rigidbody2D.
        piece.gameObject.tag = "Shard";
        piece.gameObject.AddComponent<CircleCollider2D>().radius = 25;
        Place(piece.gameObject, 550, 880);
        Host.Prefab(piece.gameObject);

        Galaxy galaxy = Add<Galaxy>("Galaxy", controller.locations);
        galaxy.locationID = 0;
        galaxy.currentLevel = 1;
        galaxy.baseHP = 3;
        galaxy.locationName = "Home galaxy";
        galaxy.description = "Zones of junk, asteroids, comets, moons and planets, a sun every 20th zone and a black hole every 100th.";
        galaxy.spaceJunkLevel = 4;
        galaxy.asteroidLevel = 8;
        galaxy.cometLevel = 12;
        galaxy.moonLevel = 16;
        galaxy.planetLevel = 19;
        galaxy.sunTime = 30;
        galaxy.blackHoleTime = 60;
        // These ids match the pool loop below, which gives pool i the id i + 2: SpaceJunk 2,
        // Asteroids 3, Comets 4, Moons 5, Planets 6, Suns 7, BlackHoles 8.
        galaxy.spaceJunkLocationID = 2;
        galaxy.asteroidLocationID = 3;
        galaxy.cometLocationID = 4;
        galaxy.moonLocationID = 5;
        galaxy.planetLocationID = 6;
        galaxy.sunLocationID = 7;
        galaxy.blackHoleLocationID = 8;
        galaxy.starSystemNames = new TextAsset("Sol;Vega;Sirius;Altair");

        // The black hole is location 1. It has its own high HP and a time total, and its own
        // planet.
        BlackHoleLoc blackHole = Add<BlackHoleLoc>("BlackHole", controller.locations);
        blackHole.locationID = 1;
        blackHole.baseHP = 10000;
        blackHole.timeTotal = 30;
        blackHole.locationName = "Black hole";
        blackHole.description = "Destroy it in time to open the portal to the next galaxy.";
        blackHole.names = new TextAsset("Gargantua;Sagittarius A*");
        MakePlanet("BlackHole", blackHole.gameObject, shards, piece.gameObject);

        string[] pools = { "SpaceJunk", "Asteroids", "Comets", "Moons", "Planets", "Suns", "BlackHoles" };
        // This array runs parallel to pools and has the same seven entries; entry i names the
        // objects of pool i.
        string[] names = { "Old satellite;Lost probe", "Ceres;Vesta;Pallas", "Halley;Encke", "Luna;Phobos;Deimos",
            "Mars;Venus;Mercury", "Sun;Proxima", "Cygnus X-1" };
        for (int i = 0; i < pools.Length; i++)
        {
            Location pool = Add<Location>(pools[i], controller.locations);
            pool.locationID = i + 2;
            pool.baseHP = 3;
            pool.locationName = pools[i];
            // For example, "Comets" gives "Only comets.".
            pool.description = "Only " + pools[i].ToLower() + ".";
            pool.names = new TextAsset(names[i]);
            // TrimEnd drops the trailing s: "Asteroids" becomes "Asteroid" and "BlackHoles"
            // becomes "BlackHole", while "SpaceJunk" stays as it is.
            MakePlanet(pools[i].TrimEnd('s'), pool.gameObject, shards, piece.gameObject);
        }
        return controller;
    }

    /// <summary>
    /// Each location gets one planet tagged "SpaceObject", placed at the center with a 150 radius
    /// collider. It shares the same shard templates and artefact piece. The planet is hidden last,
    /// so it starts inactive.
    /// </summary>
    static void MakePlanet(string name, GameObject location, GameObject[] shards, GameObject piece)
    {
        Planet planet = Add<Planet>(name, location);
        planet.gameObject.tag = "SpaceObject";
        Place(planet.gameObject, CenterX, CenterY);
        planet.gameObject.AddComponent<CircleCollider2D>().radius = 150;
        GameObject surface = Obj("Surface", planet.gameObject);
        Obj("Rocky", surface);
        Obj("Icy", surface);
        // Only Surface is listed as a part; Rocky and Icy are its children.
        planet.parts = new[] { surface };
        planet.shard = shards;
        planet.artefactParts = new[] { piece };
        planet.explosionAnimation = Add<GAFBakedMovieClip>("Explosion", planet.gameObject);
        planet.minShardAmount = 3;
        planet.maxShardAmount = 6;
        // The four probability values rise from 0 to 100.
        planet.shardProbability = new float[] { 0, 50, 80, 100 };
        planet.artefactProbability = 0.3f;
        planet.baseArtefactAmount = 2;
        planet.scaleRate = 0.05f;
        Hidden(planet.gameObject);
    }

    /// <summary>
    /// Energy, time left and danger start hidden, while the credit, XP, zone and HP displays start
    /// active.
    /// </summary>
    static void BuildHud(UiController ui, GameObject canvas, GameController game)
    {
        ui.totalCredits = Tmp("Credits", canvas);
        ui.creditsPerSecond = Tmp("CreditsPerSecond", canvas);
        ui.minePerSecond = Tmp("DamagePerSecond", canvas);
        ui.artefactParts = Tmp("ArtefactParts", canvas);
        ui.xpUI = Label("XP", canvas).gameObject;
        ui.xpBar = Obj("XPBar", canvas);
        ui.xpMaterial = new Material();
        ui.currentLevel = Label("Zone", canvas).gameObject;
        ui.skillPoints = Label("SkillPoints", canvas).gameObject;
        ui.galaxyName = Label("Galaxy", canvas).gameObject;
        ui.starSystemName = Label("StarSystem", canvas).gameObject;
        ui.hp = Obj("HP", canvas);
        ui.hpBar = Obj("Bar", ui.hp);
        ui.hpMaterial = new Material();
        ui.currentHP = Label("Value", ui.hp).gameObject;
        ui.spaceObjectName = Label("SpaceObjectName", canvas).gameObject;
        GameObject energy = Hidden(Obj("Energy", canvas));
        ui.energyBar = Obj("Bar", energy);
        ui.energyText = Label("Value", energy);
        ui.energyMaterial = new Material();
        ui.timeLeft = Hidden(Label("TimeLeft", canvas).gameObject);
        ui.timeLeftBar = Obj("Bar", ui.timeLeft);
        Danger danger = Add<Danger>("Danger", canvas);
        danger.image = danger.gameObject.AddComponent<Image>();
        danger.maxOpacity = 1;
        danger.period = 5;
        Label("Text", danger.gameObject, "DANGER");
        ui.danger = Hidden(danger.gameObject);

        AbilitiesUI abilities = Add<AbilitiesUI>("Abilities", canvas);
        string[] names = { "AutoTap", "MineBoost", "Cannon", "ShardRoot" };
        GameObject[] buttons = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The indexes 1, 4, 6 and 8 rely on child order under shipModules equalling module id.
            // Reordering module creation in BuildGameData would bind a button to the wrong module,
            // or to one with no Ability.
            Ability ability = game.shipModules.transform.GetChild(new[] { 1, 4, 6, 8 }[i]).GetComponent<Ability>();
            // ability is declared inside the loop body, so each delegate keeps its own module
            // rather than the last one.
            Button button = Btn(names[i], abilities.gameObject, delegate { ability.activateAbility(true); });
            button.gameObject.AddComponent<AbilityButton>().abilityID = i;
            buttons[i] = button.gameObject;
        }
        abilities.clicker = buttons[0];
        abilities.boost = buttons[1];
        abilities.cannon = buttons[2];
        // The snair field holds the ShardRoot button.
        abilities.snair = buttons[3];

        GameObject bottom = Obj("BottomBar", canvas);
        string[] menus = { "Buildings", "ShipModules", "Skills", "Locations", "Artefacts", "Achievements" };
        for (int i = 0; i < menus.Length; i++)
        {
            // Copying i into menuId gives each delegate its own value. Ids 1 to 6 match the
            // MakeMenu ids in BuildMenus, from Buildings 1 to Achievements 6.
            int menuId = i + 1;
            Btn(menus[i], bottom, delegate { ui.OpenMenu(menuId); });
        }
        Btn("Menu", bottom, ui.mainMenuclicked);
        // Each press calls SelectLevel with +1 or -1. LocationController.instance is read at click
        // time, not at build time.
        Btn("Next", canvas, delegate { LocationController.instance.SelectLevel(1); });
        Btn("Previous", canvas, delegate { LocationController.instance.SelectLevel(-1); });
        // Menu 9 is the rewarded video window.
        Btn("Video", canvas, delegate { ui.OpenMenu(9); });

        DamageUi damage = Add<DamageUi>("DamageText", null);
        damage.gameObject.AddComponent<TextMeshProUGUI>();
        damage.scaleSpeed = 1;
        // Damage text rises at 0.1 a step, a tenth of the floating texts' ySpeed of 1.
        damage.ySpeed = 0.1f;
        damage.lifeTime = 1;
        ui.clickAmountShown = Host.Prefab(damage.gameObject);
        ui.creditAmountShown = FloatingText("CreditText");
        ui.artefactsShow = FloatingText("ArtefactText");
        ui.levelUP = FloatingText("LevelUp");
        ui.levelUP.AddComponent<Text>().text = "Level up!";
        // The level-up text lives 2 instead of FloatingText's 1, and also carries its own "Level
        // up!" Text.
        ui.levelUP.GetComponent<CreditUI>().lifeTime = 2;
        PopUpWindow popUp = Add<PopUpWindow>("PopUp", null);
        popUp.positionX = CenterX;
        popUp.offSetY = 50;
        popUp.nameText = Label("Name", popUp.gameObject);
        popUp.descriptionText = Tmp("Description", popUp.gameObject);
        ui.popUpWindow = Host.Prefab(popUp.gameObject);
    }

    /// <summary>
    /// Holds the settings shared by the credit, artefact and level-up texts, and returns the
    /// template from Host.Prefab.
    /// </summary>
    static GameObject FloatingText(string name)
    {
        CreditUI credit = Add<CreditUI>(name, null);
        credit.gameObject.AddComponent<TextMeshProUGUI>();
        credit.scaleSpeed = 1;
        credit.ySpeed = 1;
        credit.lifeTime = 1;
        return Host.Prefab(credit.gameObject);
    }

    /// <summary>
    /// Every menu starts hidden with clickDisabled set. The bottom flag is true only for menus 1 to
    /// 6, which the bottom bar opens.
    /// </summary>
    static T MakeMenu<T>(string name, GameObject menus, int id, bool bottom) where T : Menu, new()
    {
        T menu = Add<T>(name, menus);
        menu.menuID = id;
        menu.clickDisabled = true;
        menu.bottomMenu = bottom;
        Hidden(menu.gameObject);
        return menu;
    }

    /// <summary>
    /// The panel is created at the root, not under a menu. It holds a Name label, then one label
    /// per extra text in the order given, then an Image. Callers add more before passing it to
    /// Host.Prefab.
    /// </summary>
    static GameObject Panel(string name, params string[] texts)
    {
        GameObject panel = Obj(name, null);
        Label("Name", panel);
        foreach (string text in texts) Label(text, panel);
        Add<Image>("Image", panel);
        return panel;
    }

    static void BuildMenus(UiController ui, GameObject canvas, GameController game, SoundController sound, ArtefactsController artefacts)
    {
        ui.menus = Obj("Menus", canvas);

        Menu mainMenu = MakeMenu<Menu>("MainMenu", ui.menus, 0, false);
        MainMenu main = mainMenu.gameObject.AddComponent<MainMenu>();
        ui.mainMenu = mainMenu.gameObject;
        main.menuName = Label("Title", mainMenu.gameObject);
        // Stats, Shop and RateApp are each closed by a button that calls OpenMenu with their own
        // id, the same call that opens them.
        main.playerstatsText = Label("Text", Btn("Stats", mainMenu.gameObject, delegate { ui.OpenMenu(7); }).gameObject);
        Btn("Shop", mainMenu.gameObject, delegate { ui.OpenMenu(8); });
        main.leaderboardtext = Label("Text", Btn("Leaderboard", mainMenu.gameObject, ui.ShowLeaderBoard).gameObject);
        Btn("RateApp", mainMenu.gameObject, delegate { ui.OpenMenu(10); });
        // The button is made without an action, so its listener can be bound to the SiteButton
        // added to it afterwards.
        Button site = Btn("Site", mainMenu.gameObject, null);
        SiteButton siteButton = site.gameObject.AddComponent<SiteButton>();
        siteButton.web = "https://example.org/space-mining";
        site.onClick.AddListener(siteButton.OpenSiteWW);
        // Each button calls the value opposite its label: EN calls ChangeLanguage("RU") and RU
        // calls it with "EN". Toggle hides all six buttons.
        main.enButton = Toggle("EN", mainMenu.gameObject, delegate { ui.ChangeLanguage("RU"); });
        main.ruButton = Toggle("RU", mainMenu.gameObject, delegate { ui.ChangeLanguage("EN"); });
        main.soundOn = Toggle("SoundOn", mainMenu.gameObject, delegate { sound.SetSound(0); });
        main.soundOff = Toggle("SoundOff", mainMenu.gameObject, delegate { sound.SetSound(1); });
        main.MusicOn = Toggle("MusicOn", mainMenu.gameObject, delegate { sound.SetMusic(0); });
        main.musicOff = Toggle("MusicOff", mainMenu.gameObject, delegate { sound.SetMusic(1); });
        Btn("Close", mainMenu.gameObject, main.CloseMainMenu);

        BuildingWindow buildings = MakeMenu<BuildingWindow>("Buildings", ui.menus, 1, true);
        buildings.menuName = Label("Title", buildings.gameObject);
        buildings.buildingWindow = Obj("List", buildings.gameObject);
        GameObject buildingPanel = Obj("PanelBuilding", null);
        // Buildings use a BuildingPanel component with named fields, unlike the other lists, which
        // use the Panel helper.
        BuildingPanel panel = buildingPanel.AddComponent<BuildingPanel>();
        panel.nameBuilding = Label("Name", buildingPanel).gameObject;
        panel.level = Label("Level", buildingPanel).gameObject;
        panel.nextBonus = Label("NextBonus", buildingPanel).gameObject;
        panel.description = Tmp("Description", buildingPanel);
        panel.image = Add<Image>("Image", buildingPanel).gameObject;
        panel.buyButton = Btn("Buy", buildingPanel, null).gameObject;
        panel.buyButtonText = Tmp("Price", panel.buyButton);
        panel.improveButton = Btn("Improve", buildingPanel, null).gameObject;
        panel.improveButtonText = Tmp("Price", panel.improveButton);
        // Two improvement slots, matching the two improvements per building (localID 0 and 1),
        // each with an EventTrigger.
        panel.improvementImages = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            panel.improvementImages[i] = Add<Image>("Improvement" + i, buildingPanel).gameObject;
            panel.improvementImages[i].AddComponent<EventTrigger>();
        }
        buildings.panelBuilding = Host.Prefab(buildingPanel);

        ShipModuleWindow modules = MakeMenu<ShipModuleWindow>("ShipModules", ui.menus, 2, true);
        modules.menuName = Label("Title", modules.gameObject);
        modules.shipModuleWindow = Obj("List", modules.gameObject);
        GameObject modulePanel = Panel("PanelShipModule", "Level");
        Tmp("Description", modulePanel);
        Tmp("Price", Btn("Button", modulePanel, null).gameObject);
        modules.panelShipModule = Host.Prefab(modulePanel);

        SkillWindow skills = MakeMenu<SkillWindow>("Skills", ui.menus, 3, true);
        skills.skillPointsText = Label("Points", skills.gameObject);
        skills.skillWindow = Obj("List", skills.gameObject);
        GameObject skillPanel = Panel("PanelSkill", "Requirement", "Level");
        Tmp("Description", skillPanel);
        Btn("Button", skillPanel, null);
        skills.panelSkill = Host.Prefab(skillPanel);

        LocationWindow locations = MakeMenu<LocationWindow>("Locations", ui.menus, 4, true);
        locations.locationWindow = Obj("List", locations.gameObject);
        GameObject locationPanel = Panel("PanelLocation", "Description", "Level");
        Btn("Button", locationPanel, null);
        locations.panelLocation = Host.Prefab(locationPanel);

        ArtefactWindow artefactMenu = MakeMenu<ArtefactWindow>("Artefacts", ui.menus, 5, true);
        artefactMenu.menuName = Label("Title", artefactMenu.gameObject);
        // Assemble calls the artefacts controller directly rather than going through UiController.
        artefactMenu.newArtefact = Btn("Assemble", artefactMenu.gameObject, artefacts.GetNewArtefact).gameObject;
        artefactMenu.assembleText = Label("Text", artefactMenu.newArtefact);
        artefactMenu.newArtefactPriceText = Tmp("Price", artefactMenu.newArtefact);
        artefactMenu.artefactWindow = Obj("List", artefactMenu.gameObject);
        GameObject artefactPanel = Panel("PanelArtefact", "Level");
        Tmp("Description", artefactPanel);
        Tmp("Price", Btn("Button", artefactPanel, null).gameObject);
        artefactMenu.panelArtefact = Host.Prefab(artefactPanel);

        AchievementWindow achievements = MakeMenu<AchievementWindow>("Achievements", ui.menus, 6, true);
        achievements.menuName = Label("Title", achievements.gameObject);
        achievements.achievementWindow = Obj("List", achievements.gameObject);
        GameObject achievementPanel = Panel("PanelAchievement", "Requirement");
        Tmp("Description", achievementPanel);
        Label("Text", Btn("UpgradeButton", achievementPanel, null).gameObject);
        achievements.panelAchievement = Host.Prefab(achievementPanel);

        PlayerStatsMenu stats = MakeMenu<PlayerStatsMenu>("Stats", ui.menus, 7, false);
        stats.menuName = Label("Title", stats.gameObject);
        stats.currentCreditsTitle = Label("CreditsTitle", stats.gameObject);
        stats.currentCredits = Label("Credits", stats.gameObject);
        stats.totalCreditsTitle = Label("TotalCreditsTitle", stats.gameObject);
        stats.totalCredits = Label("TotalCredits", stats.gameObject);
        stats.minePerClickTitle = Label("DamagePerTapTitle", stats.gameObject);
        stats.minePerClick = Label("DamagePerTap", stats.gameObject);
        stats.minePerSecondTitle = Label("DamagePerSecondTitle", stats.gameObject);
        stats.minePerSecond = Label("DamagePerSecond", stats.gameObject);
        stats.creditPerSecondTitle = Label("CreditsPerSecondTitle", stats.gameObject);
        stats.creditPerSecond = Label("CreditsPerSecond", stats.gameObject);
        stats.currentLevelTitle = Label("LevelTitle", stats.gameObject);
        stats.currentLevel = Label("Level", stats.gameObject);
        stats.spaceOjectDestroyedTitle = Label("DestroyedTitle", stats.gameObject);
        stats.spaceOjectDestroyed = Label("Destroyed", stats.gameObject);
        stats.shardCollectedTitle = Label("ShardsTitle", stats.gameObject);
        stats.shardCollected = Label("Shards", stats.gameObject);
        Btn("Close", stats.gameObject, delegate { ui.OpenMenu(7); });

        PurchaseMenu shop = MakeMenu<PurchaseMenu>("Shop", ui.menus, 8, false);
        shop.menuName = Label("Title", shop.gameObject);
        shop.itemName1 = Label("ItemName1", shop.gameObject);
        shop.item1 = Label("Item1", shop.gameObject);
        shop.itemName2 = Label("ItemName2", shop.gameObject);
        shop.item2 = Label("Item2", shop.gameObject);
        shop.itemName3 = Label("ItemName3", shop.gameObject);
        shop.item3 = Label("Item3", shop.gameObject);
        shop.itemName4 = Label("ItemName4", shop.gameObject);
        shop.item4 = Label("Item4", shop.gameObject);
        shop.itemName5 = Label("ItemName5", shop.gameObject);
        shop.item5 = Label("Item5", shop.gameObject);
        shop.restorePurchase = Label("RestorePurchase", shop.gameObject);
        Btn("Close", shop.gameObject, delegate { ui.OpenMenu(8); });
        // purchaseMenu holds the component, while rewardedVideo below holds the GameObject.
        ui.purchaseMenu = shop;

        RewardedVideoUi video = MakeMenu<RewardedVideoUi>("RewardedVideo", ui.menus, 9, false);
        video.menuName = Label("Title", video.gameObject);
        video.Description = Label("Description", video.gameObject);
        video.watchtext = Label("Watch", video.gameObject);
        Btn("Close", video.gameObject, ui.CloseAll);
        ui.rewardedVideo = video.gameObject;

        RateAppWindow rate = MakeMenu<RateAppWindow>("RateApp", ui.menus, 10, false);
        rate.description = Label("Description", rate.gameObject);
        rate.usePortalText = Label("Rate", rate.gameObject);
        rate.continueText = Label("Text", Btn("Later", rate.gameObject, delegate { ui.OpenMenu(10); }).gameObject);
    }

    /// <summary>
    /// Returns the hidden button object, whose Text shows the button's own name.
    /// </summary>
    static GameObject Toggle(string name, GameObject parent, UnityAction action)
    {
        Button button = Btn(name, parent, action);
        Label("Text", button.gameObject, name);
        return Hidden(button.gameObject);
    }

    /// <summary>
    /// These windows sit directly under the canvas, not under ui.menus. Each starts hidden and is
    /// held by UiController.
    /// </summary>
    static void BuildWindows(UiController ui, GameObject canvas, GameController game, IdleFarming idle)
    {
        ChangeGalaxyWindow portal = Add<ChangeGalaxyWindow>("ChangeGalaxy", canvas);
        // The portal uses id 20, outside the 0 to 10 range of the menus.
        portal.menuID = 20;
        portal.description = Label("Description", portal.gameObject);
        // Confirm moves to the next galaxy, and Cancel closes everything.
        portal.usePortalText = Label("Text", Btn("Confirm", portal.gameObject, game.NextGalaxy).gameObject);
        portal.continueText = Label("Text", Btn("Cancel", portal.gameObject, ui.CloseAll).gameObject);
        ui.changeGalaxy = Hidden(portal.gameObject);

        IdleGoldWindow gold = Add<IdleGoldWindow>("IdleGold", canvas);
        gold.menuName = Label("Title", gold.gameObject);
        gold.baseText = Label("Description", gold.gameObject);
        gold.idlegoldText = Tmp("Amount", gold.gameObject);
        // The gold window holds the IdleFarming object, and its Collect button calls that same
        // IdleFarming.
        gold.idleGoldController = idle.gameObject;
        Btn("Collect", gold.gameObject, idle.CollectIdleGold);
        ui.idleGoldCollection = Hidden(gold.gameObject);

        InfoWindow info = Add<InfoWindow>("InfoWindow", canvas);
        info.infoWindowText = Label("Text", info.gameObject);
        Btn("Close", info.gameObject, ui.CloseAll);
        ui.infoWindow = Hidden(info.gameObject);
    }

    static void BuildBorders()
    {
        // Each row is x, y, width, height. The left wall spans x -100 to 0 and the right wall 800
        // to 900; the bottom wall spans y -100 to 0 and the top wall 1200 to 1300. The walls
        // therefore enclose 0 to 800 by 0 to 1200.
        float[,] sides = { { -50, 600, 100, 1400 }, { 850, 600, 100, 1400 }, { 400, -50, 1000, 100 }, { 400, 1250, 1000, 100 } };
        string[] names = { "BorderLeft", "BorderRight", "BorderBottom", "BorderTop" };
        for (int i = 0; i < 4; i++)
        {
            Borders border = Add<Borders>(names[i], null);
            Place(border.gameObject, sides[i, 0], sides[i, 1]);
            // Borders get a box collider with no Rigidbody2D.
            border.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(sides[i, 2], sides[i, 3]);
        }
    }
}
