using UnityEngine;

/// <summary>
/// One section of the game-over progress bar: its main colour and its drop shadow.
/// </summary>
public class ProgressSection : MonoBehaviour {

	public SpriteRenderer main, drop;
}
