/*
 * Numbered from 1, so a default value of 0 matches neither Hidden nor Revealed.
 */
namespace GooglePlayGames.BasicApi.Events
{
	public enum EventVisibility
	{
		Hidden = 1,
		Revealed = 2
	}
}
