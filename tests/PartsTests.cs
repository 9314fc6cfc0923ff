// The rules of the game's own helper classes: number formats, texts, saves and the object pool.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test here runs in order, never in parallel, because the language setting and
/// GameState.instance are shared static state; tests that call Play.Fountain get a fresh engine and
/// an empty temporary data folder, so save files never leak between tests.
/// </summary>
public class PartsTests
{
    [Fact]
    public void FormatNumberBelowAThousandWithASuffixAndPercent()
    {
        // Values keep two decimals, so 9.456 shows as "9.46" and 1234 shows as "1.23K"; a fraction
        // is shown times one hundred, so 0.125 gives "12.5%".
        Assert.Equal("9.46", NumberFormater.FormatNumber(9.456));
        Assert.Equal("1.23K", NumberFormater.FormatNumber(1234));
        Assert.Equal("12.5%", NumberFormater.FormatPercent(0.125f));
    }

    [Fact]
    public void TextsInEnglishAndRussian()
    {
        // The language is global, so the test ends on English to leave later tests as Play.Start
        // expects them.
        LocalizationText.SetLanguage("RU");
        Assert.Equal("Играть", LocalizationText.GetText("play"));
        LocalizationText.SetLanguage("EN");
        Assert.Equal("Play", LocalizationText.GetText("play"));
    }

    [Fact]
    public void SaveThenLoadBringsBackFieldsEntriesAndDates()
    {
        Play.Fountain();
        GameState state = GameState.instance;
        // The new data folder holds no save yet, so loading here keeps the starting credit total
        // of zero.
        SaveLoad.loadGameState();
        Assert.Equal(0, state.creditTotal);
        // The fixed timestamp has whole seconds, so an exact equality check after the round trip
        // is meaningful.
        DateTime played = new DateTime(2026, 1, 2, 3, 4, 5);
        state.creditTotal = 123.5;
        state.language = "RU";
        state.lastPlayed = played;
        state.lastRewardAd = played.AddDays(1);
        state.buildingsState[1].numberBuild = 4;
        state.skillsState[2].level = 3;
        state.locationState[0].playerMaxLevel = 17;
        state.artefactState[1].artefactLevel = 2;
        SaveLoad.saveGameState();
        // Each saved field is overwritten with a different value, so the checks after loading pass
        // only if the values really came from the file.
        state.creditTotal = 0;
        state.language = "EN";
        state.lastPlayed = DateTime.MinValue;
        state.lastRewardAd = DateTime.MinValue;
        state.buildingsState[1].numberBuild = 0;
        state.skillsState[2].level = 0;
        state.locationState[0].playerMaxLevel = 1;
        state.artefactState[1].artefactLevel = 0;
        SaveLoad.loadGameState();
        Assert.Equal(123.5, state.creditTotal);
        Assert.Equal("RU", state.language);
        Assert.Equal(played, state.lastPlayed);
        Assert.Equal(played.AddDays(1), state.lastRewardAd);
        Assert.Equal(4, state.buildingsState[1].numberBuild);
        Assert.Equal(3, state.skillsState[2].level);
        Assert.Equal(17, state.locationState[0].playerMaxLevel);
        Assert.Equal(2, state.artefactState[1].artefactLevel);
        // Loading must replace entries in place and not append them, so the buildings list still
        // has three items.
        Assert.Equal(3, state.buildingsState.Count);
        // With the save file gone, loading leaves the in-memory credit total of 9 as it is instead
        // of resetting it.
        File.Delete(Play.SaveFile);
        state.creditTotal = 9;
        SaveLoad.loadGameState();
        Assert.Equal(9, state.creditTotal);
    }

    [Fact]
    public void PoolReusesDespawnedCopyAndInstantiatesWhenNoneIsFree()
    {
        Play.Fountain();
        GameObject prefab = UiController.instance.clickAmountShown;
        GameObject first = ObjectPool.Spawn(prefab, new Vector3(1, 2, 0), Quaternion.identity);
        // The first copy is still active, so this second spawn has to create a new instance.
        GameObject second = ObjectPool.Spawn(prefab, new Vector3(0, 0, 0), Quaternion.identity);
        Assert.NotSame(first, second);
        Assert.Equal(1, first.transform.position.x);
        // Despawning only deactivates the copy and keeps it for reuse.
        ObjectPool.Despawn(first);
        Assert.False(first.activeSelf);
        // The free copy comes back reactivated and moved to the new position, not freshly created.
        GameObject again = ObjectPool.Spawn(prefab, new Vector3(5, 6, 0), Quaternion.identity);
        Assert.Same(first, again);
        Assert.True(again.activeSelf);
        Assert.Equal(5, again.transform.position.x);
    }
}
