/*
 * Holds the overworld's tile definitions and reads or writes them as XML with XmlSerializer at one
 * fixed path under Application.dataPath. Add and Remove take a TileDefC but store or drop only its
 * def, so Save writes only the defs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The overworld level: its tiles, kept in Resources/overworld_level.xml under
/// Application.dataPath.
/// </summary>
[System.Serializable]
public class LevelTiles {
	public List<TileDef> tiles = new List<TileDef>();

	static string FilePath () {
		return Application.dataPath + "/Resources/overworld_level.xml";
	}

	public static LevelTiles Load () {
		using (FileStream f = File.OpenRead(FilePath())) {
			return (LevelTiles)new XmlSerializer(typeof(LevelTiles)).Deserialize(f);
		}
	}

	public void Save () {
		// File.Create replaces any existing file, so each save rewrites the whole level.
		using (FileStream f = File.Create(FilePath())) {
			new XmlSerializer(typeof(LevelTiles)).Serialize(f, this);
		}
	}

	public void Add (TileDefC tile) {
		tiles.Add(tile.def);
	}

	public void Remove (TileDefC tile) {
		tiles.Remove(tile.def);
	}
}
