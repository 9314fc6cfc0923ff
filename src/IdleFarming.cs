/*
 * Computes the credits earned while the game was closed, from the time since lastPlayed and the
 * current credits-per-second values, and shows a collection panel. CollectIdleGold then moves that
 * amount into both credit totals.
 */
using UnityEngine;

public class IdleFarming : MonoBehaviour {

    public static IdleFarming instance { get; private set; }

    public float maxIdleTimeMinutes;
    public float minIdleTimeMinutes;

    public float factor;
    public double idleCredits;

    public void CollectIdleGold()
    {
        GameState.instance.creditTotal += idleCredits;
        GameState.instance.totalCreditCollected += idleCredits;
        // Cleared so that a second collection adds nothing.
        idleCredits = 0;
        UiController.instance.idleGoldCollection.SetActive(false);
    }


    void Awake()
    {
        instance = this;  
    }

	// Use this for initialization
	void Start () {
		
	}

    public void CalculateIdleCredits()
    {
        Debug.Log(System.DateTime.Now);
        Debug.Log(GameState.instance.lastPlayed);

        System.TimeSpan timeDifference = (System.DateTime.Now - GameState.instance.lastPlayed);
        // Pays out only after at least minIdleTimeMinutes away, and only when production is
        // non-zero.
        if (timeDifference.TotalMinutes >= minIdleTimeMinutes && (float)timeDifference.TotalSeconds * GameController.instance.creditPerSecondAmount * GameController.instance.creditPerSecondRate > 0)
        {
            // Time away is capped at maxIdleTimeMinutes. Example: factor 0.5, 30 minutes away, a
            // cap of 60, amount 10 and creditRateUI 2 give 0.5 × 1800 × 10 × 2 = 18000.
            if (timeDifference.TotalMinutes <= maxIdleTimeMinutes)
            {
                idleCredits = factor * (timeDifference.TotalSeconds) * GameController.instance.creditPerSecondAmount * GameController.instance.creditRateUI;
                
            }
            else
            {
                idleCredits = factor * (maxIdleTimeMinutes * 60) * GameController.instance.creditPerSecondAmount * GameController.instance.creditRateUI;
            }
            UiController.instance.idleGoldCollection.SetActive(true);
            // lastPlayed is reset only when credits are granted, and idleCredits is overwritten
            // rather than added to.
            GameState.instance.lastPlayed = System.DateTime.Now;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
