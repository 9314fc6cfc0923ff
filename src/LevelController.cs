/*
 * Tracks player experience against a threshold that grows by 20% per level. When the threshold is
 * reached, it awards a skill point, raises the level, resets experience and plays sound and UI
 * feedback.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    public static LevelController instance { get; private set; }

    public float baseExp;
    public float baseClickExp;
    public float baseShardExp;
    public float baseSpaceObjectExp;

    public void increaseXP(float xp)
    {
        GameState.instance.currentExp = GameState.instance.currentExp + xp;
        // Levels up at most once per call; Update catches any values that still meet the
        // threshold.
        if (GameState.instance.currentExp >= GameState.instance.expToLevel)
        {
            LevelUP();
        }
    }

    public void RecalculateEXPToLevel()
    {
        // Example: baseExp 100 at level 3 gives round(100 × 1.44) = 144.
        GameState.instance.expToLevel = Mathf.Round(baseExp * Mathf.Pow(1.2f, GameState.instance.playerLevel - 1));
    }


    public void LevelUP()
    {
        GameState.instance.skillPoint++;
        GameState.instance.playerLevel++;
        RecalculateEXPToLevel();
        UiController.instance.OnLevelUP();
        // Surplus experience is discarded rather than carried over to the next level.
        GameState.instance.currentExp = 0;
        SoundController.instance.PlaySingle(SoundController.instance.LevelUp);
        if(GameState.instance.playerLevel == 1)
        {
            UiController.instance.infoWindow.GetComponent<InfoWindow>().ShowInfoWindow(1);
        }
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        RecalculateEXPToLevel();
    }

    // Update is called once per frame
    void Update()
    {
        // The non-zero check stops a zero threshold from firing a level-up every frame.
        if (GameState.instance.currentExp >= GameState.instance.expToLevel && GameState.instance.currentExp != 0)
        {
            LevelUP();
        }
    }
}
