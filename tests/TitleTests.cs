/*
 * Drives each title-screen feature through the titleScreen scene and checks the screen print,
 * PlayerPrefs and the loaded level name. Yellow and Green are the colour suffixes the print adds
 * to text, used here and in ScreenRulesTests to tell which entry has focus and which tab is
 * selected. Scores, Steam boards and unlock keys are put in place before the panel they affect is
 * opened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each title-screen feature: menu, start prompts, scores, discoveries, options, back,
/// transition screens and background.
/// </summary>
public class TitleTests : HostTest {

	/// <summary>
	/// Suffix printed after yellow text, which in these tests marks the entry or button with focus.
	/// </summary>
	internal const string Yellow = " RGBA(1.00, 0.92, 0.02, 1.00)";
	/// <summary>
	/// Suffix for green text, which in these tests marks the selected tab.
	/// </summary>
	internal const string Green = " RGBA(0.00, 1.00, 0.00, 1.00)";

	/// <summary>
	/// Loads the title, clicks the button and waits for its panel to slide in.
	/// </summary>
	internal static string Open (string button) {
		Load("titleScreen");
		Host.Click(button);
		// 0.6 s is the wait these tests allow for a panel to finish sliding in.
		Host.Wait(0.6f);
		return Show();
	}

	[Fact]
	void MenuFollowsPointerKeysAndEscape () {
		Load("titleScreen");
		// Hovering SCORES gives it focus, so one down highlights DISCOVERIES and leaves SCORES
		// uncoloured, and Return then opens DISCOVERIES.
		Host.Hover("SCORES");
		Host.Key(KeyCode.DownArrow);
		string s = Show();
		Assert.Contains("text \"DISCOVERIES\" at 0,-1" + Yellow, s);
		Assert.Contains("text \"SCORES\" at 0,0\n", s);
		Host.Key(KeyCode.Return);
		Host.Wait(0.6f);
		Assert.Contains("text \"GOOD\"", Show());
		// The first Escape closes the panel, the second moves focus to EXIT without quitting, and
		// only the third asks to quit.
		Host.Key(KeyCode.Escape);
		Host.Wait(0.6f);
		Host.Key(KeyCode.Escape);
		Assert.Contains("text \"EXIT\" at 0,-3" + Yellow, Show());
		Assert.False(Host.QuitRequested);
		Host.Key(KeyCode.Escape);
		Assert.EndsWith("quit\n", Show());
	}

	[Theory]
	[InlineData(false, "YES", "tutorialLevel")]
	[InlineData(false, "NO", "allTogether")]
	[InlineData(true, "YES", "allTogether")]
	[InlineData(true, "NO", "allTogether")]
	void StartPromptsAnswer (bool declined, string answer, string level) {
		// A declined tutorial together with a saved run gives the continue prompt instead of the
		// tutorial one.
		if (declined) {
			PlayerPrefs.SetInt("noTutorial", 1);
			PlayerPrefs.SetString("SavedGame", "run");
		}
		string s = Open("START");
		Assert.Contains(declined ? "CONTINUE THE SAVED GAME?" : "PLAY THE TUTORIAL?", s);
		Assert.Contains("text \"YES\" at -1.5,0" + Yellow, s);
		Assert.DoesNotContain("START", s);
		Host.Click(answer);
		Assert.Equal(level, Application.loadedLevelName);
		// noTutorial is stored unless YES is chosen on the tutorial prompt, and SavedGame stays
		// only when the saved run is continued.
		Assert.Equal(declined || answer == "NO", PlayerPrefs.HasKey("noTutorial"));
		Assert.Equal(declined && answer == "YES", PlayerPrefs.HasKey("SavedGame"));
	}

	[Fact]
	void ScoresListTenRichestLocalRuns () {
		Scores table = new Scores();
		// Eleven runs with gold 0 to 100; ten rows show, richest first, from y 3.5 down in steps
		// of 0.8 to 3.5 - 9 × 0.8 = -3.7, so the gold-0 run is dropped.
		for (int i = 0; i < 11; i++) {
			table.scores.Add(new ScoreItem { gold = i * 10, turns = i, world = "w", levelReached = i, won = i == 10 });
		}
		// Four joined names give three portraits 0.7 apart from x 1.1; the second mage is not
		// drawn.
		table.scores[10].charactersJoined = new List<string> { "mage", "barbarian", "mage", "archer" };
		table.Save();
		string s = Open("SCORES");
		// The won run shows "complete" and a flag where other rows show their world and level.
		Assert.Contains("text \"complete\" at -5.4,3.5", s);
		Assert.Contains("sprite flag at -6,3.5", s);
		Assert.Contains("text \"100\" at -2.9,3.5", s);
		Assert.Contains("text \"10 turns\" at -1.4,3.5", s);
		Assert.Contains("text \"w 10\" at -5.4,2.7", s);
		Assert.Contains("text \"10\" at -2.9,-3.7", s);
		Assert.DoesNotContain("\"0 turns\"", s);
		Assert.Single(Regex.Matches(s, "flag"));
		Assert.Contains("sprite portrait_barbarian at 1.1,3.5", s);
		Assert.Contains("sprite portrait_archer at 1.8,3.5", s);
		Assert.Contains("sprite portrait_mage at 2.5,3.5", s);
		Assert.Equal(3, Regex.Matches(s, "portrait_").Count);
		// Without Steam only the Local tab shows, and it is selected.
		Assert.Contains("text \"Local\" at -2,4.3" + Green, s);
		Assert.DoesNotContain("Global", s);
	}

	[Fact]
	void OnlineTabsShowSteamBoards () {
		// With Steam marked initialised, Global lists every entry, highest score first, and
		// Friends only those with isFriend set.
		SteamManager.Initialized = true;
		SteamUserStats.board.Add(new LeaderboardEntry { userName = "ann", score = 50, isFriend = true });
		SteamUserStats.board.Add(new LeaderboardEntry { userName = "bob", score = 70 });
		Open("SCORES");
		Host.Click("Global");
		string s = Show();
		Assert.Contains("text \"bob\" at -5.4,3.5", s);
		Assert.Contains("text \"70\" at -2.9,3.5", s);
		Assert.Contains("text \"ann\" at -5.4,2.7", s);
		Assert.Contains("text \"Global\" at 0.5,4.3" + Green, s);
		Host.Click("Friends");
		s = Show();
		Assert.Contains("text \"ann\" at -5.4,3.5", s);
		Assert.DoesNotContain("bob", s);
		// One score_line sprite is drawn per row, so Friends has a single row.
		Assert.Single(Regex.Matches(s, "score_line "));
	}

	[Fact]
	void DiscoveriesShowHeroesItemsMonstersAndTooltips () {
		string s = Open("DISCOVERIES");
		// Locked heroes print black, and unlocked ones have no colour suffix.
		Assert.Contains("sprite barbarian at -4.9,2.5\n", s);
		Assert.Contains("sprite ice_mage at 3.5,2.5 RGBA(0.00, 0.00, 0.00, 1.00)", s);
		Assert.Contains("sprite ankhStaff at -0.7,1.1\n", s);
		Host.Hover("barbarian");
		// Hover text goes one unit to the side of its sprite: -3.9 for barbarian at -4.9, and 2.5
		// for the ice_mage hint at 3.5.
		Assert.Matches("text \"Barbarian\\\\nknocks[^\"]*\" at -3.9,2.5", Show());
		Host.Hover("ice_mage_lockhint");
		Assert.Contains("text \"???\\ncapture the ice world treasure to unlock\" at 2.5,2.5", Show());
		Host.Click("BAD");
		s = Show();
		Assert.Contains("sprite chase at -3.5,2.5", s);
		Assert.Contains("sprite blocked floor active at 2.1,-0.3", s);
		// The BAD tab draws 22 sprites on the rows at y 2.5, 1.1 and -0.3, all with one-digit x.
		Assert.Equal(22, Regex.Matches(s, @"sprite .* at -?\d\.\d,(2\.5|1\.1|-0\.3)").Count);
	}

	[Fact]
	void OptionsStoreVolumesClearDataAndOpenTutorial () {
		PlayerPrefs.SetInt("unlock_builder", 1);
		Unlock.SetUnlockStates();
		Open("OPTIONS & CREDITS");
		// A drag to 0 is mid-track, giving 0.5, and a drag to -1 is a quarter along, giving 0.25.
		Host.Drag("SOUND", 0);
		Host.Drag("MUSIC", -1);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sfxLevel"), 3);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("musicLevel"), 3);
		Host.Click("CLEAR LOCAL DATA");
		// The typed letters of yes show in red within the prompt as they match.
		Host.Type("ye");
		Assert.Contains("Type <color=\"#ff0000\">YE</color>s to confirm", Show());
		Host.Type("s");
		// The clear lands between 1 and 2.1 s after the full yes: unlocks go, musicLevel returns
		// to 1, and the button and the sound knob at x 2 come back.
		Host.Wait(1);
		string s = Show();
		Assert.Contains("Type <color=\"#ff0000\">YES</color> to confirm", s);
		Assert.DoesNotContain("cancel.\" at 0,-1\n", s);
		Assert.True(PlayerPrefs.HasKey("unlock_builder"));
		Host.Wait(1.1f);
		Assert.False(PlayerPrefs.HasKey("unlock_builder"));
		Assert.False(Unlock.isCharUnlocked("builder"));
		Assert.Equal(1, PlayerPrefs.GetFloat("musicLevel"));
		s = Show();
		Assert.Contains("text \"CLEAR LOCAL DATA\" at 0,-1", s);
		Assert.Contains("sprite slider_off at 2,1.5", s);
		// PLAY TUTORIAL on the options panel loads tutorialLevel.
		Host.Click("PLAY TUTORIAL");
		Assert.Equal("tutorialLevel", Application.loadedLevelName);
	}

	[Fact]
	void BackAndEscapeReturnToTitle () {
		Load("titleScreen");
		foreach (string screen in new[] { "SCORES", "DISCOVERIES", "OPTIONS & CREDITS" }) {
			// Each panel is left once with BACK and once with Escape, and both return to START
			// with BACK gone.
			foreach (bool escape in new[] { false, true }) {
				Host.Click(screen);
				Host.Wait(0.6f);
				Assert.Contains("BACK", Show());
				if (escape) {
					Host.Key(KeyCode.Escape);
				} else {
					Host.Click("BACK");
				}
				Host.Wait(0.6f);
				string s = Show();
				Assert.Contains("text \"START\" at 0,1", s);
				Assert.DoesNotContain("BACK", s);
			}
		}
	}

	[Fact]
	void TransitionScreensPlayAndHide () {
		Load("titleScreen");
		TransitionScreens ts = TransitionScreens.instance;
		// Each transition prints its in animation and sound at once, its out animation 2.5 s
		// later, and no animator 2 s after that.
		System.Action[] plays = { ts.PlayTransition1_2, ts.PlayTransition2_3, ts.PlayTransition3_4 };
		for (int i = 1; i < 4; i++) {
			string n = i + "_" + (i + 1);
			plays[i - 1]();
			string s = Show();
			Assert.Contains("animator scene_" + n + ": " + n + "_in", s);
			Assert.Contains("sound transition_" + (i + 1), s);
			Host.Wait(2.5f);
			Assert.Contains("animator scene_" + n + ": " + n + "_out", Show());
			Host.Wait(2);
			Assert.DoesNotContain("animator", Show());
		}
		// With the tutorial declined and no saved run, START plays the 0_1 transition and loads
		// allTogether within 1.1 s while that transition is still playing out.
		PlayerPrefs.SetInt("noTutorial", 1);
		Host.Click("START");
		string l = Show();
		Assert.Contains("animator scene_0_1: transition_0_1_in", l);
		Assert.Contains("sound transition_1", l);
		Host.Wait(1.1f);
		Assert.Equal("allTogether", Application.loadedLevelName);
		Assert.Contains("animator scene_0_1: transition_0_1_out", Show());
		Host.Wait(1);
		Assert.DoesNotContain("animator", Show());
	}

	[Fact]
	void BackgroundTilesTheView () {
		// Tiles with one-digit coordinates fill 209 distinct cells, one tile each, and use more
		// than one of the four tile kinds.
		MatchCollection tiles = Regex.Matches(Load("titleScreen"), @"sprite tile_([1-4]) at (-?\d),(-?\d)\n");
		Assert.Equal(209, tiles.Select(m => m.Groups[2].Value + "," + m.Groups[3].Value).Distinct().Count());
		Assert.Equal(209, tiles.Count);
		Assert.True(tiles.Select(m => m.Groups[1].Value).Distinct().Count() > 1);
	}
}
