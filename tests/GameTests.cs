/*
 * Drives the pause menu, the game-over screen, a frozen status and a click-to-load component
 * through loaded scenes, and checks the screen print, PlayerPrefs and the loaded level name. On
 * the game-over screen the score is set after the scene loads but before any frame runs, and later
 * assertions follow the run's progress bar as game time passes.
 */
using RL;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's pause menu and the game-over screen, driven through their scenes.
/// </summary>
public class GameTests : HostTest {

	/// <summary>
	/// Sets lastScore after LoadScene but before any Frame, and returns the scene's GameOverLevel
	/// so tests can add to it.
	/// </summary>
	static GameOverLevel StartGameOver (ScoreItem score) {
		Host.LoadScene("gameOver");
		Scores.lastScore = score;
		return Object.FindObjectOfType<GameOverLevel>();
	}

	[Fact]
	public void PauseStoresVolumesAndSavesOnlyTheMainGame () {
		Load("tutorialLevel");
		Host.Key(KeyCode.Escape);
		// The tutorial's pause menu shows no save notice, and leaving from it stores no SavedGame
		// key.
		Assert.DoesNotContain("SAVED ON EXIT", Show());
		Host.Click("EXIT");
		Assert.False(PlayerPrefs.HasKey("SavedGame"));
		Load("allTogether");
		// Escape opens the pause menu and a second Escape closes it.
		Host.Key(KeyCode.Escape);
		Assert.Contains("text \"RESUME\"", Show());
		Host.Key(KeyCode.Escape);
		Assert.DoesNotContain("RESUME", Show());
		Host.Click("MENU");
		// The drag x is a world position; the expected 0.25 and 0.75 fit a four-unit track centred
		// at x 8.5, since (7.5 - 8.5 + 2) / 4 = 0.25.
		Host.Drag("SOUND", 7.5f);
		Host.Drag("MUSIC", 9.5f);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("sfxLevel"), 2);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("musicLevel"), 2);
		Host.Click("RESUME");
		Assert.DoesNotContain("RESUME", Show());
		Host.Click("MENU");
		// Leaving the main game through the pause menu goes to the title and stores SavedGame as
		// "0".
		Host.Click("EXIT");
		Assert.Equal("titleScreen", Application.loadedLevelName);
		Assert.Equal("0", PlayerPrefs.GetString("SavedGame"));
	}

	[Fact]
	public void GameOverShowsTheRunAndTakesTheDungeonStairs () {
		// bestLevel 6 is above this run's levelReached of 2 and is still 6 in the saved scores
		// afterwards.
		Scores.bestLevel = 6;
		PlayerPrefs.SetInt("currentWorld", (int)Objects.STAIRS_TO_ICE);
		GameOverLevel level = StartGameOver(new ScoreItem { gold = 12, turns = 34, world = "ice", levelReached = 2, lastHit = "ice_world/ice guard", charactersJoined = { "mage", "archer", "mage", "priest" } });
		level.unlockedThisRun.Add(Unlock.GetUnlockWithName("miner"));
		string s = Show();
		// The expected lines show levelReached 2 as "ice 3", each joined hero as a portrait (the
		// second mage only once), the run's unlock as the miner portrait, and the ghost at 3,1.
		foreach (string line in new[] { "text \"12\"", "text \"34\"", "text \"ice 3\"", "text \"Lewis the Norse Warrior\"", "sprite ice guard 3", "sprite portrait_archer", "sprite portrait_priest at 0.4,6.05", "sprite portrait_miner", "sprite ghost at 3,1", "sound progressbar_bounce" }) {
			Assert.Contains(line, s);
		}
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(s, "portrait_mage"));
		// Adding to unlockedThisRun before the first frame is enough for unlock_miner to be stored
		// as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("unlock_miner"));
		Host.Wait(1.6f);
		s = Host.Screen();
		// After 1.6 s the bar has finished: only the yellow skull is drawn and the end sound has
		// played.
		Assert.Contains("sprite skull_yellow at 2.16,4.25", s);
		Assert.DoesNotContain("skull_white", s);
		Assert.Contains("sound progressbar_end", s);
		Assert.Equal(6, Scores.Load()._bestLevel);
		// Two steps right reach the dungeon stairs; the scene is still gameOver 0.6 s later and
		// has changed by 0.9 s, with STAIRS_TO_DUNGEON stored as initialStairs.
		Walk("right", "right");
		Host.Wait(0.6f);
		Assert.Equal("gameOver", Application.loadedLevelName);
		Host.Wait(0.3f);
		Assert.Equal("allTogether", Application.loadedLevelName);
		Assert.Equal((int)Objects.STAIRS_TO_DUNGEON, PlayerPrefs.GetInt("initialStairs"));
	}

	[Fact]
	public void GameOverBarBelowTheBestThenOnAWin () {
		// With best 9 and level 3, the white skull stays near the bar's start at 0.47 and the
		// yellow one stands further on at 3.84, and the best is not lowered.
		Scores.bestLevel = 9;
		StartGameOver(new ScoreItem { levelReached = 3 });
		Host.Wait(1);
		string s = Host.Screen();
		Assert.Contains("sprite skull_white at 0.47,4.25", s);
		Assert.Contains("sprite skull_yellow at 3.84,4.25", s);
		Assert.Equal(9, Scores.bestLevel);
		// Two steps left lead back to the title screen.
		Walk("left", "left");
		Host.Wait(0.9f);
		Assert.Equal("titleScreen", Application.loadedLevelName);
		// A won run shows the congratulation instead of the killer line, a flag at the bar's end
		// and the winning hero where the ghost would stand.
		StartGameOver(new ScoreItem { won = true, winningCharacter = "mage" });
		Host.Wait(4);
		s = Host.Screen();
		Assert.Contains("text \"Congratulations.\"", s);
		Assert.Contains("sprite flag at 7.22,4.25", s);
		Assert.Contains("sprite mage at 3,1", s);
		Assert.DoesNotContain("KILLED BY", s);
	}

	[Fact]
	public void GameOverLabelsStandOnTheMapAndBlockTheWay () {
		// The ghost starts at 3,1; stepping left onto the label at 2,1 and then up onto the flag
		// at 3,2 both fail, so items added by position block the way.
		GameOverLevel level = StartGameOver(new ScoreItem());
		Host.Frame();
		level.AddTextAtPosition(2, 1, "HELLO");
		level.AddSpriteAtPosition(3, 2, "interface/flag");
		Walk("left", "up");
		string s = Host.Screen();
		Assert.Contains("text \"HELLO\" at 2,1", s);
		Assert.Contains("sprite flag at 3,2", s);
		Assert.Contains("sprite ghost at 3,1", s);
	}

	[Fact]
	public void FrozenThawsWhenItsTurnsRunOut () {
		Load("allTogether");
		// The library from allTogether is kept through the next load, so the editor scene has one
		// to play effects from.
		Object.DontDestroyOnLoad(ParticleLibrary.GetInstance().gameObject);
		Load("overworldEditor");
		RLCharacter player = Object.FindObjectOfType<OverworldEditor>().characters[0];
		player.tempHeight = 3;
		player.gameObject.AddComponent<Frozen>().turns = 2;
		// With 2 turns, one step keeps the freeze sprite and tempHeight 3; after the second the
		// frozen state ends, tempHeight becomes -1 and the unfreeze particles play.
		Walk("down");
		Assert.Contains("sprite freeze", Host.Screen());
		Assert.Equal(3, player.tempHeight);
		Walk("up");
		string s = Host.Screen();
		Assert.Equal(-1, player.tempHeight);
		Assert.Contains("particles unfreeze", s);
		Assert.DoesNotContain("sprite freeze", s);
	}

	[Fact]
	public void ClickLoadsTheScene () {
		Load("gameOver");
		// The component is added by hand to an object the scene already holds; clicking that
		// object then loads the named scene.
		Host.Find("village stairs").AddComponent<OnClickLoadScene>().sceneToLoad = "titleScreen";
		Host.Click("village stairs");
		Assert.Equal("titleScreen", Application.loadedLevelName);
	}
}
