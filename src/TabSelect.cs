/*
 * A tab button that can be marked selected. While selected it keeps selectedColor regardless of
 * hover. active remembers the last hover state, so deselecting restores the matching hover or off
 * look.
 */
using UnityEngine;

public class TabSelect : Button {

	public GameObject selectedDisplay;
	public Color selectedColor;
	private bool selected;
	private bool active;

	// Use this for initialization
	void Start () {
		
	}

	public void SetSelected(){
		text.color = selectedColor;
		selectedDisplay.SetActive(true);
		selected = true;
	}

	/// <summary>
	/// Reapplies the current hover state now that selected is false.
	/// </summary>
	public void SetUnselected(){
		selectedDisplay.SetActive(false);
		selected = false;
		if(active){
			SetActiveDisplay();
		}else{
			SetInactiveDisplay();
		}
	}

	public override void SetActiveDisplay(){
		if(text != null){
			if(!selected){
				text.color = hoverColor;
			}else{
				text.color = selectedColor;
			}
		}
		active = true;
	}
	
	public override void SetInactiveDisplay(){
		if(text != null){
			if(!selected){
				text.color = offColor;
			}else{
				text.color = selectedColor;
			}
		}
		active = false;
	}
}
