// A stand-in for the Steam client API's leaderboard request kinds.

namespace Steamworks {

	/// <summary>
	/// Which entries of a leaderboard a download asks for.
	/// </summary>
	public enum ELeaderboardDataRequest {
		k_ELeaderboardDataRequestGlobal,
		k_ELeaderboardDataRequestGlobalAroundUser,
		k_ELeaderboardDataRequestFriends
	}
}
