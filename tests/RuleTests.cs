// The rules the jobs rest on: the galaxy's pools, credit value, ship module prices, the boss time
// bonus, idle credits and skill points.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a fresh scene, then writes GameState fields directly and calls RecalculateStats
/// or InvokeSpaceObject so the rule is applied before the checks.
/// </summary>
public class RuleTests
{
    [Fact]
    public void GalaxyPicksPoolByLevelBandSunAndBlackHole()
    {
        Play.Fountain();
        // Each row pairs a level with the location index the galaxy is expected to use; both the
        // player's max level and the galaxy's current level are set, so the spawn sees that level.
        int[,] cases = { { 4, 2 }, { 5, 3 }, { 9, 4 }, { 13, 5 }, { 17, 6 }, { 20, 7 }, { 100, 8 }, { 120, 7 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            GameState.instance.locationState[0].playerMaxLevel = cases[i, 0];
            Play.Galaxy.currentLevel = cases[i, 0];
            LocationController.instance.InvokeSpaceObject();
            Assert.Equal(cases[i, 1], Play.Galaxy.locationToUse);
            // The spawned target must also sit under the chosen location's transform, not just
            // have its index recorded.
            Assert.Same(LocationController.instance.locationsDict[cases[i, 1]].transform, Play.Target.transform.parent);
        }
        // With planetLevel 16, pressing Previous must switch to location 6 and keep the
        // ChangeGalaxy button hidden.
        Play.Galaxy.planetLevel = 16;
        Play.Press("Canvas/Previous");
        Assert.Equal(6, Play.Galaxy.locationToUse);
        Assert.False(Play.Shows("Canvas/ChangeGalaxy"));
        Play.NoErrors();
    }

    [Fact]
    public void CreditValueIsHitPointsOverTwentyPlusOneWholeBelowTenThousand()
    {
        Play.Fountain();
        // The first target has 3 hit points and must be worth exactly 1 credit.
        Assert.Equal(3, Play.Target.maxHP);
        Assert.Equal(1, Play.Target.planetCreditValue);
        Play.NoErrors();
    }

    [Fact]
    public void ShipModulePriceStepsUpEveryThirdLevel()
    {
        Play.Fountain();
        GameState.instance.shipModuleState[1].moduleLevel = 3;
        GameController.instance.RecalculateStats();
        // With the module at level 3, the price must be 100, checked to three decimal places.
        Assert.Equal(100, GameController.instance.shipModuleDict[1].GetComponent<ShipModule>().currentPrice, 3);
        Play.NoErrors();
    }

    [Fact]
    public void BossTimeGetsTheTimeBonus()
    {
        Play.Fountain();
        // Stats are recalculated before the boss level spawns, so the skill bonus is already
        // included in its time total of 40.
        GameState.instance.skillsState[1].level = 2;
        GameController.instance.RecalculateStats();
        GameState.instance.locationState[0].playerMaxLevel = 20;
        Play.Galaxy.currentLevel = 20;
        LocationController.instance.InvokeSpaceObject();
        Assert.Equal(40, Play.Galaxy.timeTotal);
        // After 39 seconds one second is still left, so the level stays at 20 and no info window
        // appears.
        Host.Run(39);
        Assert.Equal(20, Play.Galaxy.currentLevel);
        Assert.False(Play.Shows("Canvas/InfoWindow"));
        Play.NoErrors();
    }

    [Fact]
    public void IdleCreditsNeedTimeAwayAndIncomeAndAreCapped()
    {
        Play.Fountain();
        GameState.instance.buildingsState[1].numberBuild = 1;
        // Thirty seconds away gives no idle window, while five hours away gives exactly 3600
        // credits and shows the window.
        Play.ComeBackAfter(TimeSpan.FromSeconds(30));
        Assert.False(Play.Shows("Canvas/IdleGold"));
        Play.ComeBackAfter(TimeSpan.FromHours(5));
        Assert.Equal(3600, IdleFarming.instance.idleCredits);
        Assert.True(Play.Shows("Canvas/IdleGold"));

        // With no buildings there is no income, so even a long absence yields zero credits.
        GameState.instance.buildingsState[1].numberBuild = 0;
        Play.ComeBackAfter(TimeSpan.FromHours(5));
        Assert.Equal(0, IdleFarming.instance.idleCredits);
        Assert.False(Play.Shows("Canvas/IdleGold"));
        Play.NoErrors();
    }

    [Fact]
    public void SkillPointNeedsLevelRoomAndPoints()
    {
        Play.Fountain();
        GameState state = GameState.instance;
        state.playerLevel = 1;
        state.skillPoint = 1;
        // At player level 1, skill 2 and skill 0 (already at 5) refuse the point, skill 1 takes
        // it, and a repeat with no points left does nothing.
        GameController.instance.AllocateSkillPoint(2);
        Assert.Equal(0, state.skillsState[2].level);
        state.skillsState[0].level = 5;
        GameController.instance.AllocateSkillPoint(0);
        Assert.Equal(5, state.skillsState[0].level);
        Assert.Equal(1, state.skillPoint);
        GameController.instance.AllocateSkillPoint(1);
        Assert.Equal(1, state.skillsState[1].level);
        Assert.Equal(0, state.skillPoint);
        GameController.instance.AllocateSkillPoint(1);
        Assert.Equal(1, state.skillsState[1].level);
        Assert.Equal(0, state.skillPoint);
        Play.NoErrors();
    }
}
