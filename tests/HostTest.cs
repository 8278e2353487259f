using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, empty PlayerPrefs and the host's scenes, and fails when a
/// script threw.
/// </summary>
public abstract class HostTest : IDisposable {

	static string copiedDataPath;

	protected HostTest () {
		Host.Reset();
		Scores.lastScore = null;
		Scores.bestLevel = 0;
		SteamManager.Initialized = false;
		Steamworks.SteamUserStats.board.Clear();
		Unlock.SetUnlockStates();
		Scenes.RegisterAll();
	}

	/// <summary>
	/// Loads the scene, runs its first frame and returns the screen print.
	/// </summary>
	protected static string Load (string scene) {
		Host.LoadScene(scene);
		return Show();
	}

	protected static string Show () {
		Host.Frame();
		return Host.Screen();
	}

	/// <summary>
	/// Presses each key by name, lets the turn play out, and returns the screen print.
	/// </summary>
	protected static string Walk (params string[] keys) {
		foreach (string k in keys) {
			Host.Key(Host.ParseKey(k));
			Host.Wait(0.2f);
		}
		return Host.Screen();
	}

	/// <summary>
	/// Points the data path at a copy of the resources, so a saved level file stays out of the build.
	/// </summary>
	protected static void CopyDataPath () {
		string dir = Path.Combine(Path.GetTempPath(), "dungeon-test-" + Guid.NewGuid().ToString("N"));
		string from = Path.Combine(AppContext.BaseDirectory, "Resources");
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories)) {
			string to = Path.Combine(dir, "Resources", Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(file, to);
		}
		Host.DataPath = copiedDataPath = dir;
	}

	public void Dispose () {
		if (copiedDataPath != null) {
			Directory.Delete(copiedDataPath, true);
			copiedDataPath = null;
		}
		Assert.Empty(Host.Errors);
	}
}
