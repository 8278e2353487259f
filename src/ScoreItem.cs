using System.Collections.Generic;

/// <summary>
/// One finished run: gold, turns, the 0-based level reached in the named world, whether it was
/// won, the heroes who joined, the last monster to hit and the winning hero.
/// </summary>
[System.Serializable]
public class ScoreItem {

	public int gold;
	public int turns;
	public int levelReached;
	public string world;
	public bool won;
	public List<string> charactersJoined = new List<string>();
	public string lastHit;
	public string winningCharacter;
}
