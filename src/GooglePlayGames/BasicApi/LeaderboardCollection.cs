/*
 * Chooses the public or the social leaderboard collection; no member has the value 0.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardCollection
	{
		Public = 1,
		Social = 2
	}
}
