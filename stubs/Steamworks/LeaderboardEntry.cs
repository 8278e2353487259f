// A stand-in for the Steam client API's leaderboard entry.

namespace Steamworks {

	/// <summary>
	/// One leaderboard entry: the user's name, the score, and whether the user is a friend.
	/// </summary>
	public class LeaderboardEntry {
		public string userName;
		public int score;
		public bool isFriend;
	}
}
