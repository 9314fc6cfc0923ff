/*
 * Lists ways to settle a saved-game conflict, each pinned to an explicit value from 0 to 5, so
 * numeric values keep mapping to the same strategy.
 */
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using Types = GooglePlayGames.Native.Cwrapper.Types;
using UnityEngine.SceneManagement;
using UnityEngine;
namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Used to handle saved game conflicts when opening a saved game request.
	/// </summary>
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime = 0,
		UseOriginal = 1,
		UseUnmerged = 2,
		UseManual = 3,
		UseLastKnownGood = 4,
		UseMostRecentlySaved = 5
	}
}
