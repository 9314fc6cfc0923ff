/*
 * Title-screen controller: it switches between the menu and credits panels, starts the game scene,
 * opens the leaderboard and deletes the save file, while Update keeps the button labels localized.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class StartMenu : MonoBehaviour {

    public GameObject menu;
    public GameObject credits;

    public GameObject loading;

    public Text startText;
    public Text loadingText;
    public Text leaderBoardText;

    public void startGame()
    {
        menu.SetActive(false);
        loading.SetActive(true);
        // Loads build index 1 after swapping the menu for the loading panel.
        SceneManager.LoadScene(1);
    }

    public void ShowLeaderBoard()
    {
        if (PlayServices.instance.Authenticated)
        {
            PlayServices.instance.ShowLeaderboardUI();
        }
        else {
            // When not signed in this only starts authentication; the leaderboard opens on a later
            // call.
            PlayServices.instance.Authenticate();
        }
        Debug.Log("shown");
    }

    public void Credits()
    {
        credits.SetActive(true);
        menu.SetActive(false);
    }

    public void mainMenu()
    {
        credits.SetActive(false);
        menu.SetActive(true);
    }

    public void deleteSaveGame()
    {
        // File.Delete does not throw when the file is absent.
        File.Delete(Application.persistentDataPath + "/save.dat");
    }

    // Use this for initialization
    void Start () {

        
	}

    // Update is called once per frame
    void Update() {
        startText.text = LocalizationText.GetText("play");
        loadingText.text = LocalizationText.GetText("loading");
        leaderBoardText.text = LocalizationText.GetText("leaderboard");
    }
}
