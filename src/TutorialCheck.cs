/*
 * Two-button yes/no prompt in a 2 by 1 keyboard group; restoreGame selects which question the
 * answers mean.
 */
using UnityEngine;

public class TutorialCheck : MonoBehaviour {

	public KeyboardButtonGroup kbg;
	public Button yes, no;

	public bool restoreGame; 
	
	void Awake(){
		kbg = gameObject.AddComponent<KeyboardButtonGroup>();
	}

	void Start(){
		kbg.Setup(2,1);
		kbg.AddButton(0,0,yes);
		kbg.AddButton(1,0,no);
		kbg.SetOnClick(OnClick);
	}

	void OnEnable(){
		kbg.enabled = true;
	}

	void OnDisable(){
		kbg.enabled = false;
	}

	void OnClick(Button b){
		if(!restoreGame){
			if(b == yes){
				Application.LoadLevel("tutorialLevel");
			}else{
				// Stores the choice to skip the tutorial before the main scene loads.
				PlayerPrefs.SetInt("noTutorial",1);
				Application.LoadLevel("allTogether");
			}
		}else{
			if(b == yes){
				Application.LoadLevel("allTogether");
			}else{
				// Declining a restore discards the saved game before loading.
				PlayerPrefs.DeleteKey("SavedGame");
				Application.LoadLevel("allTogether");
			}
		}
	}
}
