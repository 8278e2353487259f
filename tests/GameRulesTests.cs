/*
 * Checks three game rules directly, mostly without driving a scene: particle pools that hand out
 * their systems in turn, a colour fade measured in game seconds, and the monster lookups with the
 * list of unlocked heroes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The particle pools, the colour fade and the monster tables the levels rest on.
/// </summary>
public class GameRulesTests : HostTest {

	[Fact]
	public void ParticlePoolsWrapAndUnknownNamesGiveNull () {
		Load("allTogether");
		ParticleLibrary library = ParticleLibrary.GetInstance();
		GameObject first = library.PlayAt("snoozeEffect", new Vector3(2, 3, 0));
		Assert.True(first.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(2f, first.transform.position.x);
		// After one PlayAt, the next system from the same pool is another object, yet the
		// following PlayAt gives the first back, so this pool holds two systems that it hands out
		// in turn.
		Assert.NotSame(first, library.GetNextSystem("snoozeEffect"));
		Assert.Same(first, library.PlayAt("snoozeEffect", Vector3.zero));
		GameObject heal = library.GetNextSystem("heal");
		Assert.False(heal.GetComponent<ParticleSystem>().isPlaying);
		// GetNextSystem alone leaves the system stopped; three more calls give other objects and
		// the fifth wraps to the first, so the heal pool holds four.
		for (int i = 0; i < 3; i++) {
			Assert.NotSame(heal, library.GetNextSystem("heal"));
		}
		Assert.Same(heal, library.GetNextSystem("heal"));
		// A pool name the library does not hold gives null from both calls rather than an
		// exception.
		Assert.Null(library.PlayAt("blockBreakIce", Vector3.zero));
		Assert.Null(library.GetNextSystem("unfreez"));
	}

	[Fact]
	public void ColorLerpFadesOverItsTime () {
		ColorLerp fade = new ColorLerp(Color.red, 4);
		// One of four seconds leaves amt at 0.75, so the fade falls from 1 evenly over its time
		// and ends at exactly 0 once the time has passed.
		Host.Wait(1);
		Assert.Equal(0.75f, fade.amt, 3);
		Host.Wait(3.1f);
		Assert.Equal(0f, fade.amt);
	}

	[Fact]
	public void MonsterDefLookupsAndUnlockedHeroes () {
		Assert.Equal("Puppydog", MonsterDef.GetMosterWithName("chase").deathName);
		Assert.Null(MonsterDef.GetMosterWithName("barbarian"));
		Assert.Null(MonsterDef.GetDefWithName("chase", MonsterDef.npcDefs));
		Assert.Equal("builder_block 2", MonsterDef.GetMosterWithName("builder_block").GetFileNameWithHealthAndDirection());
		Assert.Equal("directional distance diagonal 0", MonsterDef.GetMosterWithName("directional distance diagonal").GetFileNameWithHealthAndDirection());
		// An unlock key set after the reset adds that hero after the six the expected list starts
		// with.
		PlayerPrefs.SetInt("unlock_miner", 1);
		Assert.Equal(new[] { "barbarian", "warrior", "archer", "priest", "ninja", "mage", "miner" }, System.Array.ConvertAll(MonsterDef.GetUnlockedCharacters(), d => d.name));
	}
}
