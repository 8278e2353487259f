// A stand-in for the Steam client API's leaderboard download: it answers from a board that a test or the host fills.

using System.Collections.Generic;
using System.Linq;

namespace Steamworks {

	/// <summary>
	/// The one leaderboard, held in memory: tests and the host put entries on board.
	/// </summary>
	public static class SteamUserStats {

		public static List<LeaderboardEntry> board = new List<LeaderboardEntry>();

		/// <summary>
		/// The entries ranked rangeStart to rangeEnd (1-based, inclusive), best score first;
		/// Friends keeps only friend entries. GlobalAroundUser is answered like Global.
		/// </summary>
		public static List<LeaderboardEntry> DownloadLeaderboardEntries(ELeaderboardDataRequest request, int rangeStart, int rangeEnd) {
			return board.Where(e => request != ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends || e.isFriend)
				.OrderByDescending(e => e.score).Skip(rangeStart - 1).Take(rangeEnd - rangeStart + 1).ToList();
		}
	}
}
