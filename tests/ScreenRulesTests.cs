/*
 * Checks the rules the title and game-over screens rest on, each through a loaded scene: a menu
 * state machine given a key it has no transition for, keyboard focus within a group, how a slider
 * maps drag position to value and knob, tab colours, and typing to confirm or cancel clearing
 * data. Colours are read from the RGBA suffix in the screen print, using the constants in
 * TitleTests.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the title screens rest on: the menu state machine, keyboard groups, sliders, tab
/// colours and typing the clear-data confirmation.
/// </summary>
public class ScreenRulesTests : HostTest {

	[Fact]
	void FsmRefusesAMissingTransition () {
		TitleTests.Open("START");
		Host.Key(KeyCode.Escape);
		Host.Key(KeyCode.Escape);
		// Each refused Escape leaves one error line in the print, two in all, instead of changing
		// screen.
		Assert.Equal(2, Regex.Matches(Show(), "error: ").Count);
	}

	[Fact]
	void FsmEnteringActionMayTransition () {
		Load("gameOver");
		// Half a second after Space and a right arrow, the ghost stands at 4,1, one step right of
		// where it starts.
		Host.Key(KeyCode.Space);
		Host.Key(KeyCode.RightArrow);
		Host.Wait(0.5f);
		Assert.Contains("sprite ghost at 4,1\n", Show());
	}

	[Fact]
	void KeyboardGroupStartsAtOriginClampsAndSkipsEmptySlots () {
		Load("titleScreen");
		// Focus starts on START, and neither arrow moves it away on the first frames.
		foreach (KeyCode k in new[] { KeyCode.DownArrow, KeyCode.UpArrow }) {
			Host.Key(k);
			Assert.Contains("text \"START\" at 0,1" + TitleTests.Yellow, Show());
		}
		Load("allTogether");
		Host.Key(KeyCode.Escape);
		// Six downs run past the pause menu's last entry; Return then leaves the game scene loaded
		// with RESUME still shown, and one up highlights EXIT.
		for (int i = 0; i < 6; i++) {
			Host.Key(KeyCode.DownArrow);
		}
		Host.Key(KeyCode.Return);
		Assert.Equal("allTogether", Application.loadedLevelName);
		Assert.Contains("RESUME", Show());
		Host.Key(KeyCode.UpArrow);
		Assert.Contains("text \"EXIT\" at 8.5,4.5" + TitleTests.Yellow, Show());
	}

	[Fact]
	void SliderMapsValueToKnob () {
		// The knob sits at -2 + 4 × value: musicLevel 0.25 gives x -1, and sfxLevel 3, beyond the
		// range, is drawn at the end, x 2, like 1.
		PlayerPrefs.SetFloat("musicLevel", 0.25f);
		PlayerPrefs.SetFloat("sfxLevel", 3);
		string s = TitleTests.Open("OPTIONS & CREDITS");
		Assert.Contains("sprite slider_off at -1,0.5", s);
		Assert.Contains("sprite slider_off at 2,1.5", s);
		// Drags beyond the track, to 5 and to -9, store 1 and 0 and put the knob at 2 and -2.
		Host.Drag("MUSIC", 5);
		Assert.Equal(1, PlayerPrefs.GetFloat("musicLevel"));
		Assert.Contains("sprite slider_off at 2,0.5", Show());
		Host.Drag("MUSIC", -9);
		Assert.Equal(0, PlayerPrefs.GetFloat("musicLevel"));
		Assert.Contains("sprite slider_off at -2,0.5", Show());
	}

	/// <remarks>Nothing in src hovers a tab, so the test makes the hover call.</remarks>
	[Fact]
	void TabKeepsSelectedColourAndRestoresHover () {
		TitleTests.Open("DISCOVERIES");
		// After this call GOOD prints green; after BAD is clicked GOOD prints yellow and BAD
		// green; after GOOD is clicked BAD prints with no colour.
		Host.Find("GOOD").GetComponent<TabSelect>().SetActiveDisplay();
		Assert.Contains("text \"GOOD\" at -2,4.3" + TitleTests.Green, Show());
		Host.Click("BAD");
		string s = Show();
		Assert.Contains("text \"GOOD\" at -2,4.3" + TitleTests.Yellow, s);
		Assert.Contains("text \"BAD\" at 1,4.3" + TitleTests.Green, s);
		Host.Click("GOOD");
		Assert.Contains("text \"BAD\" at 1,4.3\n", Show());
	}

	[Fact]
	void ClearConfirmationCancels () {
		PlayerPrefs.SetInt("unlock_builder", 1);
		TitleTests.Open("OPTIONS & CREDITS");
		// Typing n, or y followed by a wrong character, cancels and brings the button back.
		foreach (string typed in new[] { "n", "y1" }) {
			Host.Click("CLEAR LOCAL DATA");
			Host.Type(typed);
			Assert.Contains("text \"CLEAR LOCAL DATA\" at 0,-1", Show());
		}
		// A key pressed half a second after yes, before the clear has taken effect, brings the
		// prompt back and keeps unlock_builder.
		Host.Click("CLEAR LOCAL DATA");
		Host.Type("yes");
		Host.Wait(0.5f);
		Host.Key(KeyCode.Y);
		Host.Wait(2);
		Assert.Contains("Type yes to confirm.\\nPress any other key to cancel.\" at 0,-1\n", Show());
		Assert.True(PlayerPrefs.HasKey("unlock_builder"));
	}
}
