/*
 * Fills a 19 by 11 grid around this object with child sprites on the background layer, each
 * showing one of the four loaded tiles at random and sorted far behind everything.
 */
using UnityEngine;
using System.Collections.Generic; 
public class GameBackground : MonoBehaviour {

	// Use this for initialization
	void Start () {
		List<Sprite> tiles = new List<Sprite>();
		for (int i = 1; i < 5; i++) {
			var sprite = Resources.Load("interface/tile_"+i, typeof(Sprite)) as Sprite;
			tiles.Add(sprite);
		}
	
		int horizontalTiles = 19;
		int verticalTiles = 11;
		for (int x = 0; x < horizontalTiles; x++) {
			for (int y = 0; y < verticalTiles; y++) {
				// Columns span -9..9, and integer verticalTiles/2 is 5, so rows span -5..5, both
				// centred on this object; Random.Range(0,4) picks an index from 0 to 3.
				var pos = new Vector3(x-9, y-verticalTiles/2, 0) + transform.position;

				GameObject obj = new GameObject("bg " + x + "_" + y);
				obj.transform.position = pos;
				obj.transform.parent = transform;
				var renderer = obj.AddComponent<SpriteRenderer>();
				renderer.sortingLayerName = "background";
				renderer.sprite = tiles[Random.Range(0,4)];
				renderer.sortingOrder = -10000;
			}
		}
	}
}
