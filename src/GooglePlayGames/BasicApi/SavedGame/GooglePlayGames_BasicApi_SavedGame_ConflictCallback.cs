using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using Types = GooglePlayGames.Native.Cwrapper.Types;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// The delegate that will be used when there is a conflict with saved game data when
	/// opening a file.
	/// </summary>
	public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
		byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
