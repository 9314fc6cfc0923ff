/*
 * Screen positions for pop-ups, given as fixed values for SetGravityForPopups.
 */
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Where pop-ups are shown on screen.
	/// </summary>
	public enum Gravity
	{
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}
}
