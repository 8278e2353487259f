using System.Xml.Serialization;

/// <summary>
/// One overworld tile: its cell, sprite name, quarter turns, map objects and the NPC standing on
/// it (null when none).
/// </summary>
[System.Serializable]
public class TileDef {
	[XmlAttribute] public int x;
	[XmlAttribute] public int y;
	[XmlAttribute] public string spriteName;
	[XmlAttribute] public int rotation;
	[XmlAttribute] public RL.Objects objectType;
	public MonsterDef NPC;
}
