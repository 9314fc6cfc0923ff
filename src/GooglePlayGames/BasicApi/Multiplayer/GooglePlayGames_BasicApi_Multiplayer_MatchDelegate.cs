/*
 * Declares a callback type that receives a turn-based match and a bool saying whether that match
 * should be launched automatically.
 */
using GooglePlayGames.OurUtils;
using AndroidJavaClass = UnityEngine.AndroidJavaClass;
using AndroidJavaObject = UnityEngine.AndroidJavaObject;
using GooglePlayGames.Native;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using UnityEngine.SceneManagement;
using UnityEngine;
using TypesMarshaling = GooglePlayGames.Native.Cwrapper.Types;
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
