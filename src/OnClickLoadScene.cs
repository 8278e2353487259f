using UnityEngine;

public class OnClickLoadScene : MonoBehaviour {

    public string sceneToLoad = string.Empty ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void OnMouseDown()
    {
		// An empty sceneToLoad makes the click do nothing.
		if ( sceneToLoad != string.Empty )
            Application.LoadLevel(sceneToLoad);
    }
}
