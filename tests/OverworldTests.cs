/*
 * Plays and edits the overworld through its scenes, checking screen prints, the camera, the
 * overlays and the level file the editor writes. Small helpers place edits by map cell, close
 * overlays and read the saved tiles back from disk, so each edit is checked as stored and not only
 * as drawn.
 */
using RL;
using UnityEngine;
using Xunit;

/// <summary>
/// The overworld, its editor's play and edit modes and its overlays, through their scenes. Tests
/// that make the editor save copy the data path first.
/// </summary>
public class OverworldTests : HostTest {

	static void EditAt (float x, float y) {
		Host.Mouse(x, y);
		Host.Click("editor");
	}

	static void Close () {
		Assert.True(Host.ClickGui("CloseButton"));
		Host.Frame();
	}

	/// <summary>
	/// Gives null when the saved file holds no tile at that cell, which is how an erased tile
	/// shows.
	/// </summary>
	static TileDef SavedAt (int x, int y) {
		return LevelTiles.Load().tiles.Find(t => t.x == x && t.y == y);
	}

	[Fact]
	public void OverworldWalksAndHardWallsBlock () {
		Assert.Contains("sprite stairs at 2,5", Load("overworld"));
		// Down then right leaves the player at 1,0, and a second later the camera has followed to
		// x between 0.5 and 1 with y 0.
		Assert.Contains("sprite barbarian at 1,0", Walk("down", "right"));
		Host.Wait(1);
		Assert.InRange(Camera.main.transform.position.x, 0.5f, 1);
		Assert.Equal(0, Camera.main.transform.position.y);
	}

	[Fact]
	public void EditorPlayBumpsNpcsAndTakesTheStairs () {
		Load("overworldEditor");
		Walk("down");
		// The second step down bumps an NPC and opens its dialogue; Enter closes it.
		Assert.Contains("gui label \"So you would", Walk("down"));
		Assert.DoesNotContain("So you would", Walk("enter"));
		string s = Walk("up", "left");
		Assert.Contains("gui label \"OPTIONS\"", s);
		// Options opened from the overworld offer no attune entry.
		Assert.DoesNotContain("attune", s);
		Close();
		Assert.Contains("gui label \"LOCAL HIGHSCORES\"", Walk("right", "down", "down", "right"));
		Close();
		// Up twice and right twice reach the dungeon stairs, which load allTogether with
		// STAIRS_TO_DUNGEON as the initial stairs.
		Walk("up", "up", "right", "right");
		Assert.Equal("allTogether", Application.loadedLevelName);
		Assert.Equal((int)Objects.STAIRS_TO_DUNGEON, PlayerPrefs.GetInt("initialStairs"));
	}

	[Fact]
	public void EditModesSaveEveryChange () {
		CopyDataPath();
		Load("overworldEditor");
		Walk("down");
		// Tab enters edit mode; a GUI button picks the brush, a click paints the cell under the
		// mouse, and a click with E held erases instead, as the null tile at 0,1 shows.
		Host.Key(KeyCode.Tab);
		Assert.True(Host.ClickGui("wall"));
		EditAt(0, 2);
		Host.Hold(KeyCode.E);
		EditAt(0, 1);
		Host.Release(KeyCode.E);
		Host.Key(KeyCode.Tab);
		Assert.True(Host.ClickGui("HARD_WALL"));
		EditAt(0, 4);
		Host.Key(KeyCode.Tab);
		Assert.True(Host.ClickGui("hag"));
		EditAt(1, 1);
		Assert.Equal("wall", SavedAt(0, 2).spriteName);
		Assert.Null(SavedAt(0, 1));
		Assert.Equal(Objects.HARD_WALL, SavedAt(0, 4).objectType);
		Assert.Equal("overworld/hag", SavedAt(1, 1).NPC.fileName);
		Assert.Contains("sprite hag at 1,1", Host.Screen());
		Host.Hold(KeyCode.E);
		// With E held, clicks on 1,1 remove the hag, but the saved tile itself stays.
		EditAt(1, 1);
		EditAt(1, 1);
		EditAt(0, 2);
		Host.Release(KeyCode.E);
		Assert.Null(SavedAt(1, 1).NPC);
		Assert.DoesNotContain("sprite hag at 1,1", Host.Screen());
		// Tab returns to play mode, where the player walks again.
		Host.Key(KeyCode.Tab);
		Assert.Contains("sprite barbarian at -1,4", Walk("right"));
	}

	[Fact]
	public void OverlaysShowSixScoresAndOptions () {
		Load("overworldEditor");
		Walk("left");
		// Slider 0 drives sfxLevel and slider 1 musicLevel, each stored exactly as set.
		Host.SetGuiSlider(0, 0.3f);
		Host.SetGuiSlider(1, 0.6f);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("sfxLevel"));
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("musicLevel"));
		PlayerPrefs.SetString("SavedGame", "0");
		// Deleting local progress removes the SavedGame key.
		Assert.True(Host.ClickGui("delete local progress"));
		Assert.False(PlayerPrefs.HasKey("SavedGame"));
		Close();
		Scores scores = new Scores();
		// Seven runs with gold and turns 0 to 6 are saved, but only six portraits show; the "1
		// turns" run appears and the 0 run is left out.
		for (int i = 0; i < 7; i++) {
			scores.scores.Add(new ScoreItem { gold = i, turns = i, world = "ice", charactersJoined = { "ninja" } });
		}
		scores.Save();
		string s = Walk("right", "down", "down", "right");
		Assert.Equal(6, System.Text.RegularExpressions.Regex.Matches(s, "gui image portrait_ninja").Count);
		Assert.Contains("gui label \"1 turns\"", s);
		Assert.DoesNotContain("\"0 turns\"", s);
		Close();
		Assert.DoesNotContain("HIGHSCORES", Walk("up"));
	}

	[Fact]
	public void PaintingOutsideTheHubExtendsTheMap () {
		CopyDataPath();
		Load("overworldEditor");
		Host.Key(KeyCode.Tab);
		// Painting at -5,-3, outside the starting map, grows the saved map; after a reload that
		// cell is walkable, its neighbours are not, and the stairs stay at 2,5.
		EditAt(-5, -3);
		Assert.Contains("log: 9 10 5 3", Load("overworldEditor"));
		Map map = Object.FindObjectOfType<OverworldEditor>().map;
		Assert.True(map.IsWalkable(-5, -3));
		Assert.False(map.IsWalkable(-6, -3));
		Assert.False(map.IsWalkable(3, 6));
		Assert.Equal(Objects.STAIRS_TO_DUNGEON, map.GetTile(2, 5));
	}
}
