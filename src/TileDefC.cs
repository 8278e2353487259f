using UnityEngine;

/// <summary>
/// Holds the TileDef of a tile object.
/// </summary>
public class TileDefC : MonoBehaviour {
	public TileDef def = new TileDef();
}
