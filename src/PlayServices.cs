/*
 * Wraps Google Play Games sign-in and the zones-cleared leaderboard behind Unity's Social API.
 * Authenticate configures and activates the Play Games platform, so later Social calls go through
 * it. ShowLeaderboardUI and PostToLeaderboard act only once the local user is signed in.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;

public class PlayServices : MonoBehaviour {

	public static PlayServices instance { get; private set; }
    public string iOSleaderboardId;
    /// <summary>
    /// True from the start of a sign-in attempt until its callback runs.
    /// </summary>
    private bool mAuthenticating = false;
    


	void Start () {
        instance = this;

        if(SceneManager.GetActiveScene().name != "Fountain")
        {
            return;
        }
	}

    public bool Authenticating
    {
        get { return mAuthenticating; }
    }

    public bool Authenticated
    {
        get { return UnityEngine.Social.localUser.authenticated; }
    }

    static System.Action<bool> nn;

    public void ShowLeaderboardUI()
    {
        if (Authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            // When not signed in, this starts sign-in instead, so the leaderboard needs another
            // call after sign-in succeeds.
            Authenticate();
        }
    }

    public void PostToLeaderboard()
    {
        // The highest zone is reported as a whole number, truncated.
        int points = (int) (GameState.instance.highestZone);
        
        if (Authenticated)
        {
            Social.ReportScore(points, GPS.leaderboard_zones_cleared, (bool success) => {
                // highestPostedZone changes only after a confirmed report.
                if (success) GameState.instance.highestPostedZone = points;
            });
        }
        else
        {
            Debug.LogWarning("Not reporting score, auth = " + Authenticated + " " + points + " <= " + GameState.instance.highestPostedZone);
        }
    }

    public void Authenticate()
    {
       
        // Skips the call when already signed in or while an attempt is pending, so at most one
        // attempt runs at a time.
        if (Authenticated || mAuthenticating)
        {
            Debug.LogWarning("Ignoring repeated call to Authenticate().");
            return;
        }

        // The platform has to be configured and activated before Social.localUser is used.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);

        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();

        mAuthenticating = true;

        Social.localUser.Authenticate((bool success) =>
        {
            mAuthenticating = false;
            if (success)
            {
                Debug.Log("Login successful!");
            }
            else
                Debug.LogWarning("Failed to sign in with Google Play Games.");
        });

    }
}
