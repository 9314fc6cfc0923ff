// Starts the scenes the way the example does, each test in a fresh engine and data folder.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static string DataPath;

    public static void Start(int scene)
    {
        Host.Reset();
        if (DataPath != null) Directory.Delete(DataPath, true);
        DataPath = Path.Combine(Path.GetTempPath(), "space-mining-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataPath);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        UnityEngine.Random.InitState(7);
        LocalizationText.SetLanguage("EN");
        Scenes.Register();
        Host.LoadScene(scene);
        Host.Run(0.2f);
    }

    public static void Fountain() => Start(1);

    public static string SaveFile => Path.Combine(DataPath, "save.dat");

    /// <summary>Saves as if the game was last played that long ago, then starts the game again.</summary>
    public static void ComeBackAfter(TimeSpan away)
    {
        GameState.instance.lastPlayed = DateTime.Now - away;
        SaveLoad.saveGameState();
        Host.LoadScene(1);
        Host.Frame();
    }

    public static Planet Target => LocationController.instance.mainTarget.GetComponent<Planet>();

    public static Galaxy Galaxy => (Galaxy)LocationController.instance.locationsDict[0];

    /// <summary>Clicks the current target until it explodes.</summary>
    public static void Destroy()
    {
        GameObject target = LocationController.instance.mainTarget;
        for (int i = 0; i < 1000 && target.activeSelf; i++) Host.Click(Scenes.CenterX, Scenes.CenterY);
        Host.Frame();
    }

    /// <summary>Runs until the next space object is out.</summary>
    public static void NextSpawn()
    {
        for (int i = 0; i < 1000 && LocationController.instance.activePlanets.Count == 0; i++) Host.Frame();
    }

    public static void Press(string path) => Assert.True(Host.Press(path), "no button at " + path);

    public static bool Shows(string path) => Host.Find(path) != null;

    /// <summary>The text shown by the active object at the path, or null.</summary>
    public static string Text(string path)
    {
        GameObject go = Host.Find(path);
        return go?.GetComponent<UnityEngine.UI.Text>()?.text ?? go?.GetComponent<TMPro.TextMeshProUGUI>()?.text;
    }

    public static void NoErrors() => Assert.Empty(Host.Errors);
}
