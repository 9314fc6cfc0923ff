using GooglePlayGames.OurUtils;
using AndroidJavaClass = UnityEngine.AndroidJavaClass;
using AndroidJavaObject = UnityEngine.AndroidJavaObject;
using GooglePlayGames.Native;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SceneManagement;
using UnityEngine;
using TypesMarshaling = GooglePlayGames.Native.Cwrapper.Types;
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The delegate type to use to receive invitations.
    /// </summary>
    /// <param name="invitation">The invitation.</param>
    /// <param name="shouldAutoAccept">
    /// True, if the invitation should be auto-accepted. The presence of this flag is an
    /// indication that the invitation was sent in response to the player requesting to
    /// go play, and the app chose to wait for the invitation to be sent to them, rather
    /// than join immediately on their request. That process exposes a synchronous API
    /// to the developer; however under the scenes it has to wait for the server to send
    /// back an invitation to the game, rather than going directly to the request. This
    /// flag is here so the auto-join flow can happen without further prompting.
    /// </param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
