/*
 * Declares a result interface that carries player stats, and a Stats interface whose
 * loadPlayerStats takes an API client and a bool and returns a pending result.
 */
using UnityEngine;
using GooglePlayGames.OurUtils;

using Com.Google.Android.Gms.Common.Api; 
using AndroidJavaObject = UnityEngine.AndroidJavaObject;
using AndroidJavaProxy = UnityEngine.AndroidJavaProxy; 

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}

	public interface Stats
	{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
