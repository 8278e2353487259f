// A stand-in for the Steam client API's SteamManager: there is no Steam client on this machine.

/// <summary>
/// Whether the Steam client is running; false here unless a test sets it.
/// </summary>
public static class SteamManager {

	public static bool Initialized;
}
