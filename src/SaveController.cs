/*
 * Loads the saved state at start, and saves it on quit and at a fixed interval, stamping
 * lastPlayed before each of these saves.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;

public class SaveController : MonoBehaviour
{
    public float saveRate;
    public float nextSave;

    void OnApplicationQuit()
    {
        GameState.instance.lastPlayed = System.DateTime.Now;
        Debug.Log(GameState.instance.lastPlayed);
        SaveLoad.saveGameState();
    }

    // Use this for initialization
    void Start()
    {
        SaveLoad.loadGameState();


        // In the Fountain scene, stats are recalculated before idle credits are computed, because
        // the idle calculation reads the credits-per-second values.
        if (SceneManager.GetActiveScene().name == "Fountain")
        {
            LocalizationText.SetLanguage(GameState.instance.language);
            GameController.instance.RecalculateStats();

            IdleFarming.instance.CalculateIdleCredits();

            SoundController.instance.SetMusic(GameState.instance.musicValue);
            SoundController.instance.SetSound(GameState.instance.soundValue);
        }
        
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextSave)
        {
            GameState.instance.lastPlayed = System.DateTime.Now;
            SaveLoad.saveGameState();
            // Advances from the previous due time, not from now, so after a long pause saves run
            // on consecutive frames until nextSave passes Time.time.
            nextSave = nextSave + saveRate;
        }
    }
}
