/*
 * ReadCacheOrNetwork is 0, so a default-initialised DataSource value takes that setting.
 */
using System.Linq;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// This enum communicates to the underlying API where it should pull data from: the local cache (or cached response) or
	/// the network.
	/// </summary>
	public enum DataSource
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1
	}
}
