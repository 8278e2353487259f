/*
 * Runs a pause menu: on creation it attaches a keyboard navigation group and hides itself, and
 * Start registers resume, both volume sliders and exit, sending clicks and slider changes to the
 * handlers below. Slider changes are written to PlayerPrefs, and each enable reads them back and
 * shows the save notice unless the level object has GameOverLevel or TutorialLevel. Exit saves
 * only while that notice is showing.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public Button resume;
	public Button exit;
	public Button help;
	public Slider musicVolume;
	public Slider soundEffectsVolume;
	
	KeyboardButtonGroup kbg;
	public FsmSystem fsm;
	public GameObject saveNotice;
	
	void Awake () {
		kbg = gameObject.AddComponent<KeyboardButtonGroup>();
		gameObject.SetActive(false);
	}
	
	void Start () {
		kbg.Setup(1,5);
		kbg.AddButton(0,0,resume);
		kbg.AddButton(0,1,soundEffectsVolume);
		kbg.AddButton(0,2,musicVolume);
		kbg.AddButton(0,3,exit);
		kbg.SetOnClick(OnClick);
		
		musicVolume.OnChange = OnChange;
		soundEffectsVolume.OnChange = OnChange;
	}
	
	void OnChange(Button _b) {
		Slider s = _b as Slider;
		
		if(s == soundEffectsVolume) {
			PlayerPrefs.SetFloat("sfxLevel",s.value);
		}
		
		if(s == musicVolume) {
			PlayerPrefs.SetFloat("musicLevel",s.value);
		}
	}
	
	void OnClick(Button b) {
		if(b == resume) {
			fsm.PerformTransition(FsmTransitionId.Game);
		}
		
		if(b == exit) {
			if(saveNotice.activeSelf) {
				AllTogether.instance().Save();
			}
			
			Application.LoadLevel("titleScreen");
		}
	}
	
	void OnEnable () {
		// PlayerPrefs.GetFloat returns 0 for a key never set, so both sliders start at zero until
		// a change has been stored.
		soundEffectsVolume.SetValue(PlayerPrefs.GetFloat("sfxLevel"));
		musicVolume.SetValue(PlayerPrefs.GetFloat("musicLevel"));
		gameObject.SetActive(true);
		
		if(AllTogether.instance().gameObject.GetComponent<GameOverLevel>() ||
			AllTogether.instance().gameObject.GetComponent<TutorialLevel>()) {
			saveNotice.SetActive(false);
		}
		else {
			saveNotice.SetActive(true);
		}
	}
	
	void OnDisable () {
		gameObject.SetActive(false);
	}
}
