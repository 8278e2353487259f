using System;
using System.Globalization;
using System.IO;
using Steamworks;
using UnityEngine;

/// <summary>
/// The host: loads the scene named first, with PlayerPrefs in the file named second and the Steam
/// stand-in running on the leaderboard file named third, then runs the commands read from standard
/// input, one a line, and prints the screen on "show".
/// </summary>
public static class Program {

	static float F (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	public static void Main (string[] args) {
		if (args.Length == 0) {
			Console.WriteLine ("usage: SCENE [PREFS-FILE] [STEAM-BOARD-FILE] (scenes: titleScreen, allTogether, tutorialLevel, gameOver, overworld, overworldEditor)");
			return;
		}
		Scenes.RegisterAll ();
		if (args.Length > 1) {
			Host.PrefsFile = args[1];
		}
		if (args.Length > 2) {
			// One entry a line: NAME SCORE, and "friend" as a third word for a friend.
			SteamManager.Initialized = true;
			foreach (string entry in File.ReadAllLines (args[2])) {
				string[] parts = entry.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length >= 2) {
					SteamUserStats.board.Add (new LeaderboardEntry { userName = parts[0], score = int.Parse (parts[1]), isFriend = parts.Length > 2 && parts[2] == "friend" });
				}
			}
		}
		Host.LoadScene (args[0]);
		// The engine draws a first frame before the player can act.
		Host.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			int space = line.IndexOf (' ');
			string command = (space < 0 ? line : line.Substring (0, space)).ToLowerInvariant ();
			string rest = space < 0 ? string.Empty : line.Substring (space + 1).Trim ();
			string[] words = rest.Split (' ');
			bool found = true;
			switch (command) {
			case "":
				continue;
			case "key":
			case "hold":
			case "release":
				KeyCode key = Host.ParseKey (rest);
				if (key == KeyCode.None) {
					Console.WriteLine ("unknown key: " + rest);
				} else if (command == "key") {
					Host.Key (key);
				} else if (command == "hold") {
					Host.Hold (key);
				} else {
					Host.Release (key);
				}
				break;
			case "type":
				Host.Type (rest);
				break;
			case "hover":
				found = Host.Hover (rest);
				break;
			case "click":
				found = Host.Click (rest);
				break;
			case "drag":
				rest = rest.Substring (0, rest.LastIndexOf (' '));
				found = Host.Drag (rest, F (words[words.Length - 1]));
				break;
			case "mouse":
				Host.Mouse (F (words[0]), F (words[1]));
				break;
			case "gui":
				found = Host.ClickGui (rest);
				break;
			case "guislider":
				Host.SetGuiSlider (int.Parse (words[0]), F (words[1]));
				break;
			case "wait":
				Host.Wait (F (rest));
				break;
			case "show":
				Host.Frame ();
				Console.Write (Host.Screen ());
				break;
			case "quit":
				return;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
			if (!found) {
				Console.WriteLine ("not found: " + rest);
			}
			if (Host.QuitRequested) {
				if (command != "show") {
					Console.Write (Host.Screen ());
				}
				return;
			}
		}
	}
}
