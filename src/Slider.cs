/*
 * A Button drawn as a horizontal slider whose handle moves between two limit transforms. value is
 * the handle's fractional position between them, from 0 to 1. Dragging moves the handle and fires
 * OnChange; SetValue moves it without firing OnChange.
 */
using UnityEngine;

public class Slider : Button {

	public Sprite sliderSprite, sliderOffSprite;
	public SpriteRenderer sliderSpriteRenderer;
	public Transform lowerLimit,upperLimit;
	private Vector3 lastMousePosition;
	public EventCallback OnChange;
	public float value;

	// Use this for initialization
	void Start () {
		
	}
	
	public override void SetActiveDisplay(){
		text.color = hoverColor;
		sliderSpriteRenderer.sprite = sliderSprite;
	}

	public override void SetInactiveDisplay(){
		text.color = offColor;
		sliderSpriteRenderer.sprite = sliderOffSprite;
	}

	void OnMouseDrag(){
		// The world-space delta since the last drag frame or the mouse press; OnMouseDown seeds
		// lastMousePosition so the first delta starts at the press point.
		Vector3 mouseDiff = Camera.main.ScreenToWorldPoint(Input.mousePosition) - Camera.main.ScreenToWorldPoint(lastMousePosition);
		mouseDiff = new Vector3(mouseDiff.x,0,0);
		sliderSpriteRenderer.transform.position = new Vector3(Mathf.Clamp(sliderSpriteRenderer.transform.position.x + mouseDiff.x,lowerLimit.position.x,upperLimit.position.x),sliderSpriteRenderer.transform.position.y,sliderSpriteRenderer.transform.position.z);
		// Example: lower x 0, upper x 4, handle x 1 gives value 0.25.
		value = (sliderSpriteRenderer.transform.position.x - lowerLimit.position.x)/(upperLimit.position.x-lowerLimit.position.x);
		if(OnChange != null){
			OnChange(this);
		}
		lastMousePosition = Input.mousePosition;
	}

	public void SetValue(float _value){
		// Out-of-range input such as 1.5 is clamped to 1, placing the handle at upperLimit.
		value = Mathf.Clamp01(_value);
		float xVal = lowerLimit.position.x + (upperLimit.position.x-lowerLimit.position.x)*value;
		sliderSpriteRenderer.transform.position = new Vector3(xVal,sliderSpriteRenderer.transform.position.y,sliderSpriteRenderer.transform.position.z);
	}

	void OnMouseDown(){
		lastMousePosition = Input.mousePosition;
	}

}
