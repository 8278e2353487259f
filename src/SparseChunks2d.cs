using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GameObjects by grid cell. minx and miny are the smallest x and y held, maxx and maxy one past
/// the largest (all 0 when empty).
/// </summary>
public class SparseChunks2d {
	public int minx;
	public int miny;
	public int maxx;
	public int maxy;

	Dictionary<Vector2i, GameObject> cells = new Dictionary<Vector2i, GameObject>();

	/// <summary>
	/// The object at the cell, or null when it is empty.
	/// </summary>
	public GameObject GetValue (float x, float y) {
		GameObject go;
		cells.TryGetValue(new Vector2i((int)x, (int)y), out go);
		return go;
	}

	public void SetValue (float x, float y, GameObject go) {
		cells[new Vector2i((int)x, (int)y)] = go;
		UpdateBounds();
	}

	public void Remove (int x, int y) {
		cells.Remove(new Vector2i(x, y));
		UpdateBounds();
	}

	void UpdateBounds () {
		bool first = true;
		minx = miny = maxx = maxy = 0;
		foreach (Vector2i c in cells.Keys) {
			minx = first ? c.x : Mathf.Min(minx, c.x);
			miny = first ? c.y : Mathf.Min(miny, c.y);
			maxx = first ? c.x + 1 : Mathf.Max(maxx, c.x + 1);
			maxy = first ? c.y + 1 : Mathf.Max(maxy, c.y + 1);
			first = false;
		}
	}
}
