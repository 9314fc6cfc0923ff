/*
 * Unknown is -1, which leaves File at 0; a default value is therefore File, not Unknown.
 */
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The capture mode of the video. This indicates the video will be saved - the only mode currently supported.
	/// </summary>
	public enum VideoCaptureMode
	{
		Unknown = -1,
		File = 0,
		Stream = 1,
	}
}
