/*
 * Makes a grid of Buttons navigable by keyboard: arrow keys move a highlighted cell, and Space or
 * Return clicks it. Setup must run before AddButton. sizex and sizey bound every loop, so before
 * Setup both are zero and the enable, disable and highlight loops do nothing.
 */
using UnityEngine;

public class KeyboardButtonGroup : MonoBehaviour {

	private Button[,] buttons;
	private int sizex;
	private int sizey;


	/// <summary>
	/// A value of -1 means nothing is highlighted yet.
	/// </summary>
	int currentx = -1;
	int currenty = -1;

	public void Setup(int _sizex, int _sizey) {
		sizex = _sizex;
		sizey = _sizey;
		buttons = new Button[sizex, sizey];
	}

	public void AddButton(int x, int y, Button b) {
		buttons [x, y] = b;
	}

	public void SetActive(Button b) {
		for (int i = 0; i < sizex; i++) {
			for (int j = 0; j < sizey; j++) {
				// Buttons are matched by reference. The cell is also recorded so that later arrow
				// keys move from it.
				if (buttons [i, j] == b) {
					buttons [i, j].SetActiveDisplay ();
					currentx = i;
					currenty = j;
				} else {
					buttons[i,j].SetInactiveDisplay();
				}
			}
		}
	}

	public void SetActive(int ax, int ay) {
		for (int i = 0; i < sizex; i++) {
			for (int j = 0; j < sizey; j++) {
				if (ax == i && ay == j) {
					buttons [i, j].SetActiveDisplay ();
					currentx = i;
					currenty = j;
				} else {
					buttons [i, j].SetInactiveDisplay ();
				}
			}
		}
	}

	/// <summary>
	/// Empty cells are skipped, so partly filled grids work.
	/// </summary>
	public void SetOnClick(Button.EventCallback OnClick) {
		for (int i = 0; i < sizex; i++) {
			for (int j = 0; j < sizey; j++) {
				if (buttons [i, j] != null) {
					buttons [i, j].OnClick = OnClick;
				}
			}
		}
	}

	void OnEnable() {
		for (int i = 0; i < sizex; i++) {
			for (int j = 0; j < sizey; j++) {
				if (buttons [i, j] != null) {
					buttons [i, j].enabled = true;
				}
			}
		}
	}

	void OnDisable() {
		for (int i = 0; i < sizex; i++) {
			for (int j = 0; j < sizey; j++) {
				if (buttons [i, j] != null) {
					buttons [i, j].enabled = false;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		PlayerInput action = PlayerInput.NONE;
		Vector2i move = new Vector2i (0,0);

		if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.Return)) {
			if (buttons != null && currentx >= 0 && currenty >= 0 && buttons [currentx, currenty] != null && buttons [currentx, currenty].OnClick != null) {
				buttons[currentx, currenty].OnClick(buttons[currentx, currenty]);
			}
		}

		// When several arrows are pressed in one frame, the later check wins, so Left beats Right,
		// Up and Down.
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			action = PlayerInput.DOWN;
		}
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			action = PlayerInput.UP;
		}
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			action = PlayerInput.RIGHT;
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			action = PlayerInput.LEFT;
		}

		if (action != PlayerInput.NONE) {
			switch (action) {
			case PlayerInput.DOWN:
				move = new Vector2i (0, 1);
				break;
			case PlayerInput.UP:
				move = new Vector2i (0, -1);
				break;
			case PlayerInput.RIGHT:
				move = new Vector2i (1, 0);
				break;
			case PlayerInput.LEFT:
				move = new Vector2i (-1, 0);
				break;
			}
			// The first arrow press with no selection lands on (0,0), whatever its direction.
			if (currentx == -1) {
				currentx = 0;
				currenty = 0;
			}
			else {
				// Movement is clamped, not wrapped: at (2,0), Up gives y -1, which is clamped back
				// to 0.
				currentx = Mathf.Clamp (move.x + currentx, 0, sizex - 1);
				currenty = Mathf.Clamp (move.y + currenty, 0, sizey - 1);
			}
			Debug.Log ("current x/y: " + currentx + " " + currenty);
			for (int i = 0; i < sizex; i++) {
				for (int j = 0; j < sizey; j++) {
					if (buttons [i, j] != null) {
						if (i == currentx && j == currenty) {
							buttons [i, j].SetActiveDisplay ();
						}
						else {
							buttons [i, j].SetInactiveDisplay ();
						}
					}
				}
			}
		}
	}
}
