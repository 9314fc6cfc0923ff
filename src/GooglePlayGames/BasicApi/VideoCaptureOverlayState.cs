/*
 * No member has the value 0, so a default-initialised value matches none of the named states.
 */
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The overlay state of the video.
	/// </summary>
	public enum VideoCaptureOverlayState
	{
		Unknown = -1,
		Shown = 1,
		Started = 2,
		Stopped = 3,
		Dismissed = 4,
	}
}
