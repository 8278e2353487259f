using UnityEngine;

/// <summary>
/// A clickable text button: hovering calls OnHover, a click calls OnClick, and the display methods
/// colour the text and track whether it is the active (highlighted) one.
/// </summary>
public class Button : MonoBehaviour {

	public delegate void EventCallback(Button b);

	public EventCallback OnClick;
	public EventCallback OnHover;
	public TextMesh text;
	public Color hoverColor;
	public Color offColor;
	public bool active;

	public void SetText(string s){
		text.text = s;
	}

	public virtual void SetActiveDisplay(){
		text.color = hoverColor;
		active = true;
	}

	public virtual void SetInactiveDisplay(){
		text.color = offColor;
		active = false;
	}

	void OnMouseEnter(){
		if(OnHover != null){
			OnHover(this);
		}
	}

	void OnMouseUpAsButton(){
		if(OnClick != null){
			OnClick(this);
		}
	}
}
