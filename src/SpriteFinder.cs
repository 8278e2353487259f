using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads sprites from Resources by path, each path once (a missing one is remembered as null).
/// </summary>
public static class SpriteFinder {

	static Dictionary<string, Sprite> cache = new Dictionary<string, Sprite>();

	public static Sprite FindSprite(string path){
		Sprite s;
		if(!cache.TryGetValue(path, out s)){
			s = Resources.Load<Sprite>(path);
			cache[path] = s;
		}
		return s;
	}
}
