// One test a job of the game, through the scenes as the start builds them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Play.Start(0) or Play.Fountain, sets GameState fields directly where it
/// needs a given situation, drives input through Host and Play, and ends with Play.NoErrors; the
/// assertions read the game's singletons, scene objects and shown text.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The click and touch point for mining; MineByClick expects one click here to hit Play.Target.
    /// </summary>
    const float X = Scenes.CenterX, Y = Scenes.CenterY;
    /// <summary>
    /// A path without an index names the first panel of a list; the tests append [n] for the panel
    /// of item n, as Locations and Artefacts match n to location and artefact ids.
    /// </summary>
    const string Buildings = "Canvas/Menus/Buildings/List/PanelBuilding(Clone)";
    const string Modules = "Canvas/Menus/ShipModules/List/PanelShipModule(Clone)";

    /// <summary>
    /// activeShards can hold objects with no Shard component, so those are passed over; First
    /// throws if no shard is in the list.
    /// </summary>
    static GameObject FirstShard() => LocationController.instance.activeShards.First(s => s.GetComponent<Shard>() != null);

    [Fact]
    public void StartMenu()
    {
        Play.Start(0);
        Play.Press("Canvas/Menu/Credits");
        Assert.True(Play.Shows("Canvas/CreditsPanel"));
        Assert.False(Play.Shows("Canvas/Menu"));
        Play.Press("Canvas/CreditsPanel/Back");
        Assert.True(Play.Shows("Canvas/Menu"));
        // A save file is written first so DeleteSave has something to remove.
        File.WriteAllText(Play.SaveFile, "{}");
        Play.Press("Canvas/Menu/DeleteSave");
        Assert.False(File.Exists(Play.SaveFile));
        // The first Leaderboard press only has to sign in; the second, made while signed in, is
        // the one captured and must reach Social.ShowLeaderboardUI, whose first line is
        // Leaderboards:.
        Play.Press("Canvas/Menu/Leaderboard");
        Assert.True(Social.localUser.authenticated);
        // Console.Out is swapped for a StringWriter around the second press and put back right
        // after it, before the assertion reads the text.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Play.Press("Canvas/Menu/Leaderboard");
        Console.SetOut(console);
        Assert.StartsWith("Leaderboards:", printed.ToString());
        Assert.Equal("Play", Play.Text("Canvas/Menu/Play/Text"));
        Play.Press("Canvas/Menu/Play");
        // SceneManager.LoadScene only records the scene to load and the swap happens at the end of
        // a frame, so one frame runs before the active scene is read.
        Host.Frame();
        Assert.Equal("Fountain", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.NotNull(Play.Target);
        Play.NoErrors();
    }

    [Fact]
    public void MineByClick()
    {
        Play.Fountain();
        double hp = Play.Target.currentHP;
        Host.Click(X, Y);
        // One click takes exactly mineAmountTotal from the target's HP.
        Assert.Equal(hp - GameController.instance.mineAmountTotal, Play.Target.currentHP);
        Assert.Equal(1, GameState.instance.totalClicks);
        // The click either leaves experience behind or, if it filled the bar, raised the level to
        // 1, so either outcome passes.
        Assert.True(GameState.instance.playerLevel == 1 || GameState.instance.currentExp > 0);
        // The label shows 1, the same damage MineByTouch expects from one touch at the start.
        Assert.Equal("1 <sprite=1>", Play.Text("DamageText(Clone)"));
        Assert.True(Play.Shows("ClickEffect(Clone)"));
        // With the buildings menu open, the same click must leave the target's HP unchanged.
        Play.Press("Canvas/BottomBar/Buildings");
        hp = Play.Target.currentHP;
        Host.Click(X, Y);
        Assert.Equal(hp, Play.Target.currentHP);
        Play.NoErrors();
    }

    [Fact]
    public void MineByTouch()
    {
        Play.Fountain();
        double hp = Play.Target.currentHP;
        Host.Touch(X, Y);
        // A touch mines like a click: 1 HP at the start.
        Assert.Equal(hp - 1, Play.Target.currentHP);
        Play.Destroy();
        int flying = LocationController.instance.activeShardAmount;
        Vector3 at = FirstShard().transform.position;
        // The swipe runs from 150 units left of and below the shard up to its position, so it ends
        // on the shard; that one shard is counted as collected and the flying count drops by one.
        Host.Swipe(at.x - 150, at.y - 150, at.x, at.y);
        Assert.Equal(1, GameState.instance.shardCollected);
        Assert.Equal(flying - 1, LocationController.instance.activeShardAmount);
        Play.NoErrors();
    }

    [Fact]
    public void DestroySpaceObject()
    {
        Play.Fountain();
        Planet planet = Play.Target;
        double value = planet.planetCreditValue;
        Play.Destroy();
        Assert.False(planet.gameObject.activeSelf);
        // The exact match needs the credit total to be 0 before the planet is destroyed.
        Assert.Equal(value, GameState.instance.creditTotal);
        Assert.Equal(1, GameState.instance.spaceObjectDestroyed);
        Assert.Contains("CreditText(Clone)", Host.Screen());
        // Destroying the first planet moves the galaxy from level 1 to 2 and raises location 0's
        // highest reached level to 2.
        Assert.Equal(2, Play.Galaxy.currentLevel);
        Assert.Equal(2, GameState.instance.locationState[0].playerMaxLevel);
        Assert.True(GameState.instance.currentExp > 0);
        Assert.InRange(LocationController.instance.activeShards.Count, 2, 5);
        // One shard is stopped so Physics2D.Step leaves it in place; the zero count after
        // NextSpawn then shows the next spawn clears shards still on screen.
        FirstShard().GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Play.NextSpawn();
        Assert.True(Play.Target.gameObject.activeSelf);
        Assert.Equal(0, LocationController.instance.activeShardAmount);
        // Level 2's HP is the base 3 times 1.3 once: Round(3 × 1.3) = Round(3.9) = 4.
        Assert.Equal(Mathf.Round(3 * 1.3f), Play.Target.maxHP);
        Play.NoErrors();
    }

    [Fact]
    public void CollectShards()
    {
        Play.Fountain();
        Play.Destroy();
        Host.Run(0.3f);
        GameObject[] shards = LocationController.instance.activeShards.Where(s => s.GetComponent<Shard>() != null).ToArray();
        double credits = GameState.instance.creditTotal;
        // The tap is at shards[0]'s position, but another shard may hold that point too and
        // Physics2D.Raycast hits the newest collider there, so the test looks for whichever shard
        // went inactive.
        Host.Touch(shards[0].transform.position.x, shards[0].transform.position.y);
        Shard tapped = shards.Single(s => !s.activeSelf).GetComponent<Shard>();
        Assert.Equal(credits + tapped.shardValue, GameState.instance.creditTotal);
        Assert.Equal(1, GameState.instance.shardCollected);
        GameObject[] left = shards.Where(s => s.activeSelf).ToArray();
        // A shard put on the ship's position is collected within one frame, bringing the count to
        // 2.
        left[0].transform.position = Host.Find("Ship").transform.position;
        Host.Frame();
        Assert.False(left[0].activeSelf);
        Assert.Equal(2, GameState.instance.shardCollected);
        int flying = LocationController.instance.activeShardAmount;
        // x = -40 lies left of screen x 0, as the camera maps world points to screen points
        // unchanged; a shard there leaves the flying count without being counted as collected.
        left[1].transform.position = new Vector3(-40, 600, 0);
        Host.Frame();
        Assert.False(left[1].activeSelf);
        Assert.Equal(flying - 1, LocationController.instance.activeShardAmount);
        Assert.Equal(2, GameState.instance.shardCollected);
        Play.NoErrors();
    }

    [Fact]
    public void CollectArtefactPiece()
    {
        Play.Fountain();
        // With artefactPartsToSpawn set to 2 before the destroy, an artefact worth 2 parts is
        // expected at LocationController.instance.artefact.
        Play.Target.artefactPartsToSpawn = 2;
        Play.Destroy();
        Vector3 at = LocationController.instance.artefact.transform.position;
        Host.Touch(at.x, at.y);
        Assert.Equal(2, GameState.instance.artefactParts);
        Assert.Equal(LocalizationText.GetText("info_window_2"), Play.Text("Canvas/InfoWindow/Text"));
        Play.Press("Canvas/InfoWindow/Close");
        // The second artefact is not tapped: NextSpawn alone brings the parts to 4, and the
        // info_window_2 hint is not shown again.
        Play.NextSpawn();
        Play.Target.artefactPartsToSpawn = 2;
        Play.Destroy();
        Play.NextSpawn();
        Assert.Equal(4, GameState.instance.artefactParts);
        Assert.NotEqual(LocalizationText.GetText("info_window_2"), Play.Text("Canvas/InfoWindow/Text"));
        Play.Target.artefactPartsToSpawn = 2;
        Play.Destroy();
        // Leaving the level with Previous also collects a waiting artefact: parts reach 6 and none
        // stays active.
        Play.Press("Canvas/Previous");
        Assert.Equal(6, GameState.instance.artefactParts);
        Assert.False(LocationController.instance.artefactActive);
        Play.NoErrors();
    }

    [Fact]
    public void LevelArrows()
    {
        Play.Fountain();
        Play.Destroy();
        Play.NextSpawn();
        // Previous from level 2 goes to 1 and a second Previous stays at 1; Next then stops at 2,
        // location 0's highest reached level.
        Play.Press("Canvas/Previous");
        Assert.Equal(1, Play.Galaxy.currentLevel);
        Assert.Equal("Home galaxy", Play.Galaxy.locationName);
        Play.Press("Canvas/Previous");
        Assert.Equal(1, Play.Galaxy.currentLevel);
        Play.Press("Canvas/Next");
        Play.Press("Canvas/Next");
        Assert.Equal(2, Play.Galaxy.currentLevel);
        // With the highest level raised to 45, Next from 40 reaches 41, which the Zone label shows
        // as 3 - 1 and which brings a new location name.
        GameState.instance.locationState[0].playerMaxLevel = 45;
        Play.Galaxy.currentLevel = 40;
        Play.Press("Canvas/Next");
        Assert.Equal("Zone: 3 - 1", Play.Text("Canvas/Zone"));
        Assert.NotEqual("Home galaxy", Play.Galaxy.locationName);
        Play.NoErrors();
    }

    [Fact]
    public void BossLevels()
    {
        Play.Fountain();
        // Level 20 is reached from 19 with the arrow; it uses the sun location and its HP is 10
        // times the normal curve: Round(10 × 3 × 1.3^19) = Round(30 × 146.19) = 4386.
        GameState.instance.locationState[0].playerMaxLevel = 20;
        Play.Galaxy.currentLevel = 19;
        Play.Press("Canvas/Next");
        Assert.Equal(Play.Galaxy.sunLocationID, Play.Galaxy.locationToUse);
        Assert.Equal(Mathf.Round(10 * 3 * Mathf.Pow(1.3f, 19)), Play.Target.maxHP);
        Assert.True(Play.Shows("Canvas/TimeLeft"));
        // The Danger warning is off after 19 s and on after 21 s, so it switches on between those
        // times.
        Host.Run(19);
        Assert.False(Play.Shows("Canvas/Danger"));
        Host.Run(2);
        Assert.True(Play.Shows("Canvas/Danger"));
        // After 31 s in all the boss has run out of time: info_window_3 is shown and the level
        // falls back to 19.
        Host.Run(10);
        Assert.Equal(LocalizationText.GetText("info_window_3"), Play.Text("Canvas/InfoWindow/Text"));
        Assert.Equal(19, Play.Galaxy.currentLevel);
        Play.Press("Canvas/InfoWindow/Close");
        // A retry shows Danger again after 21 s; putting HP to 0 and running half a second clears
        // it.
        Play.Press("Canvas/Next");
        Host.Run(21);
        Assert.True(Play.Shows("Canvas/Danger"));
        Play.Target.currentHP = 0;
        Host.Run(0.5f);
        Assert.False(Play.Shows("Canvas/Danger"));

        // Level 100 uses the black hole location with 25 × 3 × 1.3^99 HP, and its defeat opens
        // ChangeGalaxy; after Cancel, Previous then Next opens the dialog again at once, with no
        // planet spawned.
        GameState.instance.locationState[0].playerMaxLevel = 100;
        Play.Galaxy.currentLevel = 99;
        Play.Press("Canvas/Next");
        Assert.Equal(Play.Galaxy.blackHoleLocationID, Play.Galaxy.locationToUse);
        Assert.Equal(Mathf.Round(25 * 3 * Mathf.Pow(1.3f, 99)), Play.Target.maxHP);
        Play.Target.currentHP = 0;
        Host.Frame();
        Assert.True(Play.Shows("Canvas/ChangeGalaxy"));
        Play.Press("Canvas/ChangeGalaxy/Cancel");
        Play.Press("Canvas/Previous");
        Play.Press("Canvas/Next");
        Assert.True(Play.Shows("Canvas/ChangeGalaxy"));
        Assert.Empty(LocationController.instance.activePlanets);
        Play.NoErrors();
    }

    [Fact]
    public void NextGalaxy()
    {
        Play.Fountain();
        GameState state = GameState.instance;
        state.creditTotal = 500;
        state.buildingsState[0].numberBuild = 3;
        state.shipModuleState[1].moduleLevel = 2;
        state.improvementState[0].level = 1;
        state.skillsState[0].level = 2;
        state.artefactState[1].artefactLevel = 2;
        state.achievementState[0].level = 1;
        state.achievementState[2].level = 1;
        state.playerLevel = 4;
        // RecalculateStats brings the derived stats in line with the levels set above before the
        // portal is used.
        GameController.instance.RecalculateStats();
        state.currentEnergy = 110;
        state.locationState[0].playerMaxLevel = 101;
        Play.Galaxy.currentLevel = 99;
        // Next from 99 reaches 100 with ChangeGalaxy shown, and its Confirm button reads Use the
        // portal.
        Play.Press("Canvas/Next");
        Assert.Equal("Use the portal", Play.Text("Canvas/ChangeGalaxy/Confirm/Text"));
        Play.Press("Canvas/ChangeGalaxy/Confirm");
        // Confirming resets credits, buildings, ship modules, improvements and location levels,
        // keeps skills, artefacts, achievements, player level and energy, counts one win, closes
        // the dialog and writes the win to the save file.
        Assert.Equal(0, state.creditTotal);
        Assert.Equal(0, state.buildingsState[0].numberBuild);
        Assert.Equal(0, state.shipModuleState[1].moduleLevel);
        Assert.Equal(0, state.improvementState[0].level);
        Assert.Equal(1, state.locationState[0].playerMaxLevel);
        Assert.Equal(1, Play.Galaxy.currentLevel);
        Assert.Equal(2, state.skillsState[0].level);
        Assert.Equal(2, state.artefactState[1].artefactLevel);
        Assert.Equal(1, state.achievementState[0].level);
        Assert.Equal(4, state.playerLevel);
        Assert.Equal(1, state.numberOfWins);
        Assert.Equal(110, state.currentEnergy);
        Assert.False(Play.Shows("Canvas/ChangeGalaxy"));
        Assert.Contains("\"numberOfWins\":1", File.ReadAllText(Play.SaveFile));
        Play.NoErrors();
    }

    [Fact]
    public void Locations()
    {
        Play.Fountain();
        const string panels = "Canvas/Menus/Locations/List/PanelLocation(Clone)";
        // The list shows Home galaxy at level 1 first and Asteroids as panel [3]; choosing it
        // switches to location 3, closes the menu and puts the target under that location's
        // object.
        Play.Press("Canvas/BottomBar/Locations");
        Assert.Equal("Home galaxy", Play.Text(panels + "/Name"));
        Assert.Equal("1", Play.Text(panels + "/Level"));
        Assert.Equal("Asteroids", Play.Text(panels + "[3]/Name"));
        Play.Press(panels + "[3]/Button");
        Assert.Equal(3, LocationController.instance.currentLocation);
        Assert.False(Play.Shows("Canvas/Menus/Locations"));
        Assert.Same(LocationController.instance.locationsDict[3].transform, Play.Target.transform.parent);

        Play.Press("Canvas/BottomBar/Locations");
        // Location 1 runs on a timer: TimeLeft shows, and after 31 s the game returns to location
        // 0 with info_window_4.
        Play.Press(panels + "[1]/Button");
        Assert.Same(LocationController.instance.locationsDict[1].transform, Play.Target.transform.parent);
        Assert.True(Play.Shows("Canvas/TimeLeft"));
        Host.Run(31);
        Assert.Equal(0, LocationController.instance.currentLocation);
        Assert.Equal(LocalizationText.GetText("info_window_4"), Play.Text("Canvas/InfoWindow/Text"));

        // Once location 1's highest level is 2 its panel shows 2, and choosing it opens
        // ChangeGalaxy.
        GameState.instance.locationState[1].playerMaxLevel = 2;
        Play.Press("Canvas/BottomBar/Locations");
        Assert.Equal("2", Play.Text(panels + "[1]/Level"));
        Play.Press(panels + "[1]/Button");
        Assert.True(Play.Shows("Canvas/ChangeGalaxy"));
        Play.NoErrors();
    }

    [Fact]
    public void PassiveIncome()
    {
        Play.Fountain();
        GameState.instance.creditTotal = 30;
        Play.Press("Canvas/BottomBar/Buildings");
        // Building 0 is bought once and building 1 twice out of 30 credits; panel [1] is listed
        // only once building 0 is owned, as BuyBuildings checks.
        Play.Press(Buildings + "/Buy");
        Host.Frame();
        Play.Press(Buildings + "[1]/Buy");
        Play.Press(Buildings + "[1]/Buy");
        GameState.instance.currentEnergy = 50;
        double credits = GameState.instance.creditTotal, hp = Play.Target.currentHP;
        // One second then yields about 2 credits and about 2 HP of damage, the range 1.79 to 2.01
        // leaving room for timing, and energy rises by 0.1, from 50 to 50.1.
        Host.Run(1);
        Assert.InRange(GameState.instance.creditTotal - credits, 1.79, 2.01);
        Assert.InRange(hp - Play.Target.currentHP, 1.79, 2.01);
        Assert.InRange(GameState.instance.currentEnergy, 50.09f, 50.11f);
        Assert.Equal("2 <sprite=0>/sec", Play.Text("Canvas/CreditsPerSecond"));
        // Energy is capped: 99.99 + 0.1 = 100.09 must end at exactly 100.
        GameState.instance.currentEnergy = 99.99f;
        Host.Run(1);
        Assert.Equal(100, GameState.instance.currentEnergy);
        Play.NoErrors();
    }

    [Fact]
    public void BuyBuildings()
    {
        Play.Fountain();
        Play.Press("Canvas/BottomBar/Buildings");
        Assert.Equal("3 <sprite=0>", Play.Text(Buildings + "/Buy/Price"));
        Assert.Null(Play.Text(Buildings + "[1]/Name"));
        // With the starting credits the press buys nothing; with 10 it buys one for 3, leaving 7,
        // and the next price is 3.3, that is 3 × 1.1.
        Play.Press(Buildings + "/Buy");
        Assert.Equal(0, GameState.instance.buildingsState[0].numberBuild);
        GameState.instance.creditTotal = 10;
        Play.Press(Buildings + "/Buy");
        Assert.Equal(1, GameState.instance.buildingsState[0].numberBuild);
        Assert.Equal(7, GameState.instance.creditTotal, 3);
        Assert.Equal("3.3 <sprite=0>", Play.Text(Buildings + "/Buy/Price"));
        // One building gives 2 per second and lists building 1, Trade station.
        Assert.Equal(2, GameController.instance.minePerSecondAmount);
        Assert.Equal("Trade station", Play.Text(Buildings + "[1]/Name"));
        Play.NoErrors();
    }

    [Fact]
    public void Improvements()
    {
        Play.Fountain();
        GameState.instance.creditTotal = 100;
        Play.Press("Canvas/BottomBar/Buildings");
        Play.Press(Buildings + "/Buy");
        // Improve stays hidden after one purchase; after the second, Buy hides and the rate is 4,
        // 2 per building.
        Assert.False(Play.Shows(Buildings + "/Improve"));
        Play.Press(Buildings + "/Buy");
        Assert.False(Play.Shows(Buildings + "/Buy"));
        Assert.Equal(4, GameController.instance.minePerSecondAmount);
        // The first improvement doubles the rate from 4 to 8 and shows Buy again, with
        // Improvement1 now listed.
        Play.Press(Buildings + "/Improve");
        Assert.Equal(1, GameState.instance.improvementState[0].level);
        Assert.Equal(8, GameController.instance.minePerSecondAmount);
        Assert.True(Play.Shows(Buildings + "/Buy"));
        Assert.True(Play.Shows(Buildings + "/Improvement1"));
        // Holding Improvement0 shows its popup after one frame; releasing hides it.
        Host.Hold(Buildings + "/Improvement0");
        Host.Frame();
        Assert.Equal("Sharper drills", Play.Text("Canvas/PopUp(Clone)/Name"));
        Host.Release();
        Assert.False(Play.Shows("Canvas/PopUp(Clone)"));
        Play.NoErrors();
    }

    [Fact]
    public void ShipModules()
    {
        Play.Fountain();
        GameState.instance.creditTotal = 100;
        Play.Press("Canvas/BottomBar/ShipModules");
        // Module [1] stays hidden until module 0 is bought.
        Assert.False(Play.Shows(Modules + "[1]"));
        double mine = GameController.instance.mineAmount;
        // Module 0's first level costs 5, taking 100 to 95, and adds 1 to mineAmount; its next
        // price reads 107.
        Play.Press(Modules + "/Button");
        Assert.Equal(1, GameState.instance.shipModuleState[0].moduleLevel);
        Assert.Equal(95, GameState.instance.creditTotal);
        Assert.Equal(mine + 1, GameController.instance.mineAmount);
        Assert.Equal("107 <sprite=0>", Play.Text(Modules + "/Button/Price"));
        Assert.True(Play.Shows(Modules + "[1]"));
        // Module 1's first level turns on the ship animation at index 1 and starts its first clip.
        Play.Press(Modules + "[1]/Button");
        Assert.Equal(1, GameState.instance.shipModuleState[1].moduleLevel);
        Assert.True(ShipController.instance.animations[1].activated);
        Assert.True(ShipController.instance.animations[1].gafAnimations[0].isPlaying());
        Play.Press(Modules + "[2]/Button");
        Play.Press(Modules + "[3]/Button");
        GameState.instance.creditTotal = 0;
        Play.Press(Modules + "[3]/Button");
        Play.Press(Modules + "[3]/Button");
        GameState.instance.currentEnergy = 50;
        // Energy now rises about 0.6 in one second against 0.1 in PassiveIncome, so the modules
        // bought add to the energy rate.
        Host.Run(1);
        Assert.InRange(GameState.instance.currentEnergy, 50.59f, 50.61f);
        Play.NoErrors();
    }

    [Fact]
    public void Abilities()
    {
        Play.Fountain();
        // AutoTap is hidden before any module is bought.
        Assert.False(Play.Shows("Canvas/Abilities/AutoTap"));
        GameState.instance.creditTotal = 1000;
        Play.Press("Canvas/BottomBar/ShipModules");
        // Nine presses buy modules 0 to 8; the second ShipModules press closes the list again.
        for (int i = 0; i <= 8; i++) Play.Press(Modules + "[" + i + "]/Button");
        Play.Press("Canvas/BottomBar/ShipModules");
        // With 5 energy, ShardRoot shows but AutoTap is not interactable, and pressing it does not
        // start it.
        GameState.instance.currentEnergy = 5;
        Host.Run(0.1f);
        Assert.True(Play.Shows("Canvas/Abilities/ShardRoot"));
        Assert.False(Host.Find("Canvas/Abilities/AutoTap").GetComponent<UnityEngine.UI.Button>().interactable);
        Play.Press("Canvas/Abilities/AutoTap");
        Assert.False(GameState.instance.abilityState[0].active);

        GameState.instance.currentEnergy = 100;
        Host.Frame();
        // At 100 energy AutoTap starts and costs 10, leaving 90.
        Play.Press("Canvas/Abilities/AutoTap");
        Assert.True(GameState.instance.abilityState[0].active);
        Assert.InRange(GameState.instance.currentEnergy, 90, 90.1f);
        // HP is raised to a million so the target survives the automatic taps.
        Play.Target.currentHP = 1e6;
        Host.Run(1);
        // AutoTap taps 5 or 6 times in one second and is over after 5 s in all.
        Assert.InRange(GameState.instance.totalClicks, 5, 6);
        Host.Run(4);
        Assert.False(GameState.instance.abilityState[0].active);

        // MineBoost doubles mineRateBonus and plays the ship animation at index 4 for 5 s, after
        // which both go back.
        double rate = GameController.instance.mineRateBonus;
        GAF.Core.GAFBakedMovieClip boostAnimation = ShipController.instance.animations[4].gafAnimations[0];
        Assert.False(boostAnimation.isPlaying());
        Play.Press("Canvas/Abilities/MineBoost");
        Host.Frame();
        Assert.Equal(rate * 2, GameController.instance.mineRateBonus);
        Assert.True(boostAnimation.isPlaying());
        Host.Run(5);
        Assert.Equal(rate, GameController.instance.mineRateBonus);
        Assert.False(boostAnimation.isPlaying());

        Play.Press("Canvas/Abilities/Cannon");
        // The chained assignment sets the target's HP to 1e6 and keeps that value as hp; the
        // Cannon's shots over 1.1 s must take exactly 15 × mineAmountTotal.
        double hp = Play.Target.currentHP = 1e6;
        Host.Run(1.1f);
        Assert.Equal(hp - 15 * GameController.instance.mineAmountTotal, Play.Target.currentHP);

        Play.Target.artefactPartsToSpawn = 2;
        Play.Target.currentHP = 0;
        Host.Frame();
        Host.Frame();
        Play.Press("Canvas/Abilities/ShardRoot");
        Host.Frame();
        // ShardRoot holds the shard in place: its x is the same after 1 s and has changed after
        // 2.5 s in all.
        GameObject shard = FirstShard();
        Vector3 at = shard.transform.position;
        Host.Run(1);
        Assert.Equal(at.x, shard.transform.position.x);
        Host.Run(1.5f);
        Assert.NotEqual(at.x, shard.transform.position.x);
        Play.NoErrors();
    }

    [Fact]
    public void Skills()
    {
        Play.Fountain();
        const string skills = "Canvas/Menus/Skills/List/PanelSkill(Clone)";
        GameState.instance.playerLevel = 1;
        GameState.instance.skillPoint = 1;
        Play.Press("Canvas/BottomBar/Skills");
        Assert.Equal("Skill points: 1", Play.Text("Canvas/Menus/Skills/Points"));
        // Skill 0 asks for player level 1, and skill [1]'s description ends with its per-level
        // gain, +5.
        Assert.Equal("Player level 1", Play.Text(skills + "/Requirement"));
        Assert.EndsWith("(+5/lvl)", Play.Text(skills + "[1]/Description"));
        // Spending the single point raises skill 0 to level 1 and mineRateBonus to 1.1, and its
        // button is then hidden.
        Play.Press(skills + "/Button");
        Assert.Equal(1, GameState.instance.skillsState[0].level);
        Assert.Equal(0, GameState.instance.skillPoint);
        Assert.Equal(1.1, GameController.instance.mineRateBonus, 5);
        Assert.False(Play.Shows(skills + "/Button"));
        Play.NoErrors();
    }

    [Fact]
    public void PlayerLevel()
    {
        Play.Fountain();
        Assert.Equal("0%", Play.Text("Canvas/XP"));
        // With 7 experience set, one click is enough for level 1, which gives a skill point, the
        // info_window_1 window and a Level up! label.
        GameState.instance.currentExp = 7;
        Host.Click(X, Y);
        Assert.Equal(1, GameState.instance.playerLevel);
        Assert.Equal(1, GameState.instance.skillPoint);
        Assert.Equal(LocalizationText.GetText("info_window_1"), Play.Text("Canvas/InfoWindow/Text"));
        Assert.Equal("Level up!", Play.Text("Canvas/LevelUp(Clone)"));
        Play.Destroy();
        // The destroy then fills 60% of the bar.
        Assert.Equal("60%", Play.Text("Canvas/XP"));
        // Setting 10 experience reaches level 2 on the next frame with none left over, plays the
        // LevelUp clip and sets the next goal to 12.
        GameState.instance.currentExp = 10;
        Host.Frame();
        Assert.Same(SoundController.instance.LevelUp, SoundController.instance.sfx.clip);
        Assert.Equal(2, GameState.instance.playerLevel);
        Assert.Equal(0, GameState.instance.currentExp);
        Assert.Equal(12, GameState.instance.expToLevel);
        Play.NoErrors();
    }

    [Fact]
    public void Achievements()
    {
        Play.Fountain();
        const string achievements = "Canvas/Menus/Achievements/List/PanelAchievement(Clone)";
        Host.Click(X, Y);
        Play.Press("Canvas/BottomBar/Achievements");
        // After one click the first achievement reads 1/5 with no upgrade button; at 5 clicks it
        // reads Ready! after a frame.
        Assert.Equal("1/5", Play.Text(achievements + "/Requirement"));
        Assert.False(Play.Shows(achievements + "/UpgradeButton"));
        GameState.instance.totalClicks = 5;
        Host.Frame();
        Assert.Equal("Ready!", Play.Text(achievements + "/Requirement"));
        double mine = GameController.instance.mineAmount;
        // Claiming it adds 1 to mineAmount, and the next goal reads 5/25.
        Play.Press(achievements + "/UpgradeButton");
        Assert.Equal(1, GameState.instance.achievementState[0].level);
        Assert.Equal(mine + 1, GameController.instance.mineAmount);
        Host.Frame();
        Assert.Equal("5/25", Play.Text(achievements + "/Requirement"));
        GameState.instance.totalClicks = 10000;
        Host.Frame();
        // At 10000 clicks six presses give only 5 levels, so the sixth finds nothing more to
        // claim, and mineAmount is up by 5 in all.
        for (int i = 0; i < 6; i++) Play.Press(achievements + "/UpgradeButton");
        Assert.Equal(5, GameState.instance.achievementState[0].level);
        Assert.Equal(mine + 5, GameController.instance.mineAmount);
        Play.NoErrors();
    }

    [Fact]
    public void Artefacts()
    {
        Play.Fountain();
        const string artefacts = "Canvas/Menus/Artefacts/List/PanelArtefact(Clone)";
        GameState.instance.artefactParts = 10;
        Play.Press("Canvas/BottomBar/Artefacts");
        Assert.Equal("2 <sprite=2>", Play.Text("Canvas/Menus/Artefacts/Assemble/Price"));
        // Assembling costs 2 parts, 10 to 8, and gives level 1 to one artefact; which one is not
        // fixed, so the test looks up its id.
        Play.Press("Canvas/Menus/Artefacts/Assemble");
        int id = GameState.instance.artefactState.Single(a => a.Value.artefactLevel == 1).Key;
        Assert.Equal(8, GameState.instance.artefactParts);
        Assert.Equal("1", Play.Text(artefacts + "[" + id + "]/Level"));
        Assert.Equal("7 <sprite=2>", Play.Text("Canvas/Menus/Artefacts/Assemble/Price"));
        // The upgrade to level 2 costs 3 parts, 8 to 5.
        Play.Press(artefacts + "[" + id + "]/Button");
        Assert.Equal(2, GameState.instance.artefactState[id].artefactLevel);
        Assert.Equal(5, GameState.instance.artefactParts);
        Assert.Equal("2", Play.Text(artefacts + "[" + id + "]/Level"));
        GameController game = GameController.instance;
        // Each id is checked against its own stat at level 2: id 0 mineRateBonus 1.2, id 1
        // creditPerSecondRate 1.2, id 2 timeBonus 4, to 4 decimal places.
        Assert.Equal(new[] { 1.2f, 1.2f, 4f }[id], new[] { game.mineRateBonus, game.creditPerSecondRate, game.timeBonus }[id], 4);
        Play.NoErrors();
    }

    [Fact]
    public void IdleEarnings()
    {
        Play.Fountain();
        GameState.instance.buildingsState[1].numberBuild = 1;
        // With one building 1 owned, 30 minutes away give about 1800 credits, 30 × 60 s at about 1
        // credit a second, shown as 1.8K.
        Play.ComeBackAfter(TimeSpan.FromMinutes(30));
        Assert.InRange(IdleFarming.instance.idleCredits, 1800, 1802);
        Assert.Equal("1.8K <sprite=0>", Play.Text("Canvas/IdleGold/Amount"));
        // Collecting adds them to credits and hides the panel.
        Play.Press("Canvas/IdleGold/Collect");
        Assert.InRange(GameState.instance.creditTotal, 1800, 1803);
        Assert.False(Play.Shows("Canvas/IdleGold"));
        Play.NoErrors();
    }

    [Fact]
    public void SaveAndLoad()
    {
        Play.Fountain();
        GameState.instance.creditTotal = 42;
        // The right key is pressed before a building is bought and the left key after; credits
        // back at 42 and no mining per second show the left key restores the state from the right
        // press.
        Host.Key("right");
        Play.Press("Canvas/BottomBar/Buildings");
        Play.Press(Buildings + "/Buy");
        Play.Press("Canvas/BottomBar/Buildings");
        Host.Key("left");
        Assert.Equal(42, GameState.instance.creditTotal);
        Assert.Equal(0, GameController.instance.minePerSecondAmount);
        GameState.instance.creditTotal = 43;
        // Ten seconds of play must write the save file, the Menu press must save at once, and Quit
        // must save before the scene is loaded again, each with the credits set just before.
        Host.Run(10);
        Assert.Contains("\"creditTotal\":43", File.ReadAllText(Play.SaveFile));
        GameState.instance.creditTotal = 44;
        Play.Press("Canvas/BottomBar/Menu");
        Assert.Contains("\"creditTotal\":44", File.ReadAllText(Play.SaveFile));
        GameState.instance.creditTotal = 45;
        Host.Quit();
        Host.LoadScene(1);
        Host.Frame();
        Assert.Equal(45, GameState.instance.creditTotal);
        Play.NoErrors();
    }

    [Fact]
    public void Language()
    {
        Play.Fountain();
        Play.Press("Canvas/BottomBar/Menu");
        // Pressing EN switches to Russian: the title, the per-second label and module descriptions
        // change, and the RU button is shown.
        Play.Press("Canvas/Menus/MainMenu/EN");
        Assert.Equal("Меню", Play.Text("Canvas/Menus/MainMenu/Title"));
        Assert.Equal("0 <sprite=0>/сек", Play.Text("Canvas/CreditsPerSecond"));
        Assert.True(Play.Shows("Canvas/Menus/MainMenu/RU"));
        Assert.StartsWith("Урон", GameController.instance.shipModuleDict[0].GetComponent<ShipModule>().description);
        LocalizationText.SetLanguage("EN"); // a new start of the program begins in English
        // The reloaded scene takes Russian from GameState.language even though LocalizationText
        // was set to English.
        Host.LoadScene(1);
        Host.Frame();
        Assert.Equal("RU", GameState.instance.language);
        Assert.Equal("0 <sprite=0>/сек", Play.Text("Canvas/CreditsPerSecond"));
        Play.Press("Canvas/BottomBar/ShipModules");
        Assert.StartsWith("Урон", Play.Text("Canvas/Menus/ShipModules/List/PanelShipModule(Clone)/Description"));
        Play.Press("Canvas/BottomBar/ShipModules");
        Play.Press("Canvas/BottomBar/Menu");
        // RU switches back to English.
        Play.Press("Canvas/Menus/MainMenu/RU");
        Assert.Equal("Menu", Play.Text("Canvas/Menus/MainMenu/Title"));
        Play.NoErrors();
    }

    [Fact]
    public void SoundAndMusic()
    {
        Play.Fountain();
        Play.Press("Canvas/BottomBar/Menu");
        // SoundOn and MusicOn mute sound and music and give way to their Off buttons; muted sound
        // survives Quit and reload, and SoundOff restores volume 1.
        Play.Press("Canvas/Menus/MainMenu/SoundOn");
        Play.Press("Canvas/Menus/MainMenu/MusicOn");
        Assert.Equal(0, SoundController.instance.sfx.volume);
        Assert.Equal(0, SoundController.instance.music.volume);
        Assert.True(Play.Shows("Canvas/Menus/MainMenu/SoundOff"));
        Assert.False(Play.Shows("Canvas/Menus/MainMenu/MusicOn"));
        Host.Quit();
        Host.LoadScene(1);
        Host.Frame();
        Assert.Equal(0, SoundController.instance.sfx.volume);
        Play.Press("Canvas/BottomBar/Menu");
        Play.Press("Canvas/Menus/MainMenu/SoundOff");
        Assert.Equal(1, SoundController.instance.sfx.volume);
        Play.NoErrors();
    }

    [Fact]
    public void Leaderboard()
    {
        Play.Fountain();
        Play.Destroy();
        // One destroyed planet makes zone 1 the highest reached.
        Assert.Equal(1, GameState.instance.highestZone);
        Play.Press("Canvas/BottomBar/Menu");
        // The first press signs in and posts nothing; the second posts zone 1 and records it as
        // posted.
        Play.Press("Canvas/Menus/MainMenu/Leaderboard");
        Assert.True(Social.localUser.authenticated);
        Assert.Empty(Host.Leaderboards);
        Play.Press("Canvas/Menus/MainMenu/Leaderboard");
        Assert.Equal(1, Host.Leaderboards[GPS.leaderboard_zones_cleared]);
        Assert.Equal(1, GameState.instance.highestPostedZone);
        // Posting again with zone 3 replaces 1, since Social.ReportScore keeps the higher score of
        // a board.
        GameState.instance.highestZone = 3;
        PlayServices.instance.PostToLeaderboard();
        Assert.Equal(3, Host.Leaderboards[GPS.leaderboard_zones_cleared]);
        Play.NoErrors();
    }

    [Fact]
    public void Menus()
    {
        Play.Fountain();
        // Opening Skills closes Buildings, and pressing Skills again closes it.
        Play.Press("Canvas/BottomBar/Buildings");
        Play.Press("Canvas/BottomBar/Skills");
        Assert.False(Play.Shows("Canvas/Menus/Buildings"));
        Assert.True(Play.Shows("Canvas/Menus/Skills"));
        Assert.True(UiController.instance.bottomMenuActive);
        Play.Press("Canvas/BottomBar/Skills");
        Assert.False(Play.Shows("Canvas/Menus/Skills"));
        GameState.instance.spaceObjectDestroyed = 7;
        Play.Press("Canvas/BottomBar/Menu");
        // Stats shows spaceObjectDestroyed, 7, and replaces the main menu.
        Play.Press("Canvas/Menus/MainMenu/Stats");
        Assert.Equal("Objects destroyed", Play.Text("Canvas/Menus/Stats/DestroyedTitle"));
        Assert.Equal("7", Play.Text("Canvas/Menus/Stats/Destroyed"));
        Assert.False(Play.Shows("Canvas/Menus/MainMenu"));
        Play.Press("Canvas/Menus/Stats/Close");
        Play.Press("Canvas/BottomBar/Menu");
        Play.Press("Canvas/Menus/MainMenu/Shop");
        Assert.Equal("Shop", Play.Text("Canvas/Menus/Shop/Title"));
        Play.Press("Canvas/Menus/Shop/Close");
        Play.Press("Canvas/BottomBar/Menu");
        Play.Press("Canvas/Menus/MainMenu/RateApp");
        Assert.Equal("Later", Play.Text("Canvas/Menus/RateApp/Later/Text"));
        Play.Press("Canvas/Menus/RateApp/Later");
        // The Video button opens the rewarded video panel, and Close hides it.
        Play.Press("Canvas/Video");
        Assert.Equal("Reward", Play.Text("Canvas/Menus/RewardedVideo/Title"));
        Play.Press("Canvas/Menus/RewardedVideo/Close");
        Assert.False(Play.Shows("Canvas/Menus/RewardedVideo"));
        Play.Press("Canvas/BottomBar/Menu");
        Play.Press("Canvas/Menus/MainMenu/Close");
        Assert.False(Play.Shows("Canvas/Menus/MainMenu"));
        Play.NoErrors();
    }

    [Fact]
    public void WebSite()
    {
        Play.Fountain();
        Play.Press("Canvas/BottomBar/Menu");
        Play.Press("Canvas/Menus/MainMenu/Site");
        // The Site button must log an OpenURL entry with the game's site address.
        Assert.Contains(Host.Log, e => e.message == "OpenURL: https://example.org/space-mining");
        Play.NoErrors();
    }
}
