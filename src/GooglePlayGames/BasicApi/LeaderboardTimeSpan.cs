/*
 * Sets the leaderboard's time window as daily, weekly or all time, numbered 1 to 3.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly = 2,
		AllTime = 3
	}
}
