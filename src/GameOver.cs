using UnityEngine;

/// <summary>
/// Only holds text references. Its lifecycle methods do nothing.
/// </summary>
public class GameOver : MonoBehaviour {

	public TextMesh info;
	public TextMesh title;
	public TextMesh scoreTable;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
