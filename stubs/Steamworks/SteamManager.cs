// A stand-in for the Steam client API's SteamManager: there is no Steam client on this machine.

/// <summary>
/// Whether the Steam client is running; false here unless a test or the host (given a leaderboard file) sets it.
/// </summary>
public static class SteamManager {

	public static bool Initialized;
}
