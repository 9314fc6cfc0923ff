/*
 * Keeps the main menu's labels, language button and sound toggles in step with global state. Start
 * shows the button for the current language. Update re-applies the localized texts and leaves one
 * button of each pair active: RU or EN from GameState.instance.language, and on or off from the
 * music and sfx volumes on SoundController.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Text menuName;
    public Text playerstatsText;
    public Text purchaseText;
    public Text leaderboardtext;
    public Text restorepurchaseText;
    public GameObject ruButton;
    public GameObject enButton;

    public GameObject soundOff;
    public GameObject soundOn;

    public GameObject musicOff;
    public GameObject MusicOn;

    public void CloseMainMenu()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // Any language value other than "RU" counts as English.
        if (GameState.instance.language == "RU")
        {
            ruButton.SetActive(true);
        }
        else
        {
            enButton.SetActive(true);
        }
    }

    void Update()
    {
        menuName.text = LocalizationText.GetText("mainMenuName");
        playerstatsText.text = LocalizationText.GetText("statsMenuName");
        leaderboardtext.text = LocalizationText.GetText("leaderboard");

        if (GameState.instance.language == "RU")
        {
            ruButton.SetActive(true);
            enButton.SetActive(false);
        }
        else
        {
            enButton.SetActive(true);
            ruButton.SetActive(false);
        }

        // Only a volume of exactly 0 shows the off icon; any other value, however small, shows on.
        if (SoundController.instance.music.volume == 0)
        {
            MusicOn.SetActive(false);
            musicOff.SetActive(true);
        }
        else
        {
            musicOff.SetActive(false);
            MusicOn.SetActive(true);
        }

        if (SoundController.instance.sfx.volume == 0)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else
        {
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }
    }

  
}
