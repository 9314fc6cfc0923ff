/// <summary>
/// Holds constant IDs for one leaderboard and five achievements. UiController passes
/// leaderboard_zones_cleared to Social.ReportScore when it posts the highest zone.
/// </summary>
public static class GPS 

{
    //Leaderboards

    public const string leaderboard_zones_cleared = "YOUR_LEADERBOARD_ZONES_CLEARED_ID";



    //Achievements

    public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";

    public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";

    public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";

    public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";

    public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";



}
