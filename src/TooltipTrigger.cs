using UnityEngine;

/// <summary>
/// Shows def's name and description in the HUD info box beside this object while the mouse is
/// over it; flipped puts the box on the left.
/// </summary>
public class TooltipTrigger : MonoBehaviour {

	public MonsterDef def;
	public HudParentComponent hud;
	public bool flipped;

	void OnMouseEnter(){
		hud.infobox.text = def.deathName + "\n" + def.description;
		hud.infobox.gameObject.SetActive(true);
		hud.infobox.transform.position = transform.position + (flipped ? Vector3.left : Vector3.right);
	}

	void OnMouseExit(){
		hud.infobox.gameObject.SetActive(false);
	}
}
