/*
 * Runs the options menu. It places the tutorial, two volume sliders, clear-data and back buttons
 * in one keyboard group and copies slider values into PlayerPrefs. Saved data is wiped only after
 * a typed confirmation. Clicking clear starts StartConfirming, which lets OnGUI collect key
 * presses from the next frame on. Typing y, e, s in order highlights the progress and starts
 * FinishConfirming, while any wrong or extra key restores the button through StopConfirming.
 * FinishConfirming shakes the prompt for two seconds and then wipes and reloads the values, and a
 * key press during the shake makes Update restart the prompt instead.
 */
using UnityEngine;
using System.Collections;

public class OptionsScreen : MonoBehaviour {
	
	/// <summary>
	/// The keyboard button group attatched to this gameobject.
	/// </summary>
	KeyboardButtonGroup kbg;
	/// <summary>
	/// The play tutorial button, The clear local data button.
	/// </summary>
	public Button playTutorial, clearLocalData;
	/// <summary>
	/// The back button.
	/// </summary>
	public Button backButton;
	/// <summary>
	/// The sound and music volume sliders.
	/// </summary>
	public Slider soundVolume,musicVolume;
	/// <summary>
	/// The text displayed when confirming clearning local data.
	/// </summary>
	public TextMesh confirmClearText;

	/// <summary>
	/// True if waiting for confirmation to clear save data.
	/// </summary>
	public bool confirming;
	/// <summary>
	/// Set to true when finishing the shaking process. 
	/// </summary>
	public bool finishingConfirm;
	/// <summary>
	/// The confirmation string.
	/// </summary>
	public string confirmString;

	private Vector3 ConfirmTextStartPosition;

	void Awake () {
		kbg = gameObject.AddComponent<KeyboardButtonGroup>();
		// The five slots on the second coordinate, 0 to 4, are each filled once below: back takes
		// 0 and clear-data takes 4.
		kbg.Setup(1,5);
		kbg.AddButton(0,1,playTutorial);
		kbg.AddButton(0,2,soundVolume);
		kbg.AddButton(0,3,musicVolume);
		kbg.AddButton(0,4,clearLocalData);
		kbg.SetOnClick(OnClick);
		kbg.AddButton(0,0,backButton);

		// Both sliders share one handler, which tells them apart by reference.
		musicVolume.OnChange = OnChange;
		soundVolume.OnChange = OnChange;

	}

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Runs each time the screen is shown, and again from ClearLocalData. GetFloat returns 0 for a
	/// missing key, and SetValue clamps to 0..1.
	/// </summary>
	void OnEnable (){
		musicVolume.SetValue(PlayerPrefs.GetFloat("musicLevel"));
		soundVolume.SetValue(PlayerPrefs.GetFloat("sfxLevel"));
		confirmClearText.gameObject.SetActive(false);
		clearLocalData.gameObject.SetActive(true);
		// Saved so Update can put the prompt back after a shake is cancelled.
		ConfirmTextStartPosition = confirmClearText.transform.localPosition;
	}

	void OnChange(Button _b){
		// The cast holds because OnChange is assigned only on the two sliders.
		Slider slider = (Slider)(_b);
		if(slider == soundVolume){
			PlayerPrefs.SetFloat("sfxLevel",slider.value);
		}
		if(slider == musicVolume){
			PlayerPrefs.SetFloat("musicLevel",slider.value);
		}
	}

	void OnClick(Button b){
		if(b == playTutorial){
			Application.LoadLevel("tutorialLevel");
		}
		if(b == clearLocalData){
			StartCoroutine("StartConfirming");
		}
	}

	/// <summary>
	/// The wait lasts until after this frame's OnGUI calls, so key events from the frame that
	/// triggered the click are not counted as typed letters.
	/// </summary>
	IEnumerator StartConfirming(){
		finishingConfirm = false;
		clearLocalData.gameObject.SetActive(false);
		confirmClearText.gameObject.SetActive(true);
		confirmString = string.Empty;
		confirmClearText.text = "This will destroy discoveries and local highscores. Type yes to confirm.\nPress any other key to cancel.";
		yield return new WaitForEndOfFrame();
		confirming = true;
	}

	void OnGUI(){
		if(confirming){
			Event e = Event.current;
			if(e.isKey && e.rawType == EventType.KeyDown && e.keyCode != KeyCode.None){
				// Appends the KeyCode name, so Y, E, S builds "YES". A non-letter key such as
				// Space appends a whole word, which then fails the checks below.
				confirmString += e.keyCode;
				Debug.Log("confirm string: " + confirmString);
				if(confirmString.ToLower() == "yes"){
					string s = "<color=\"#ff0000\">YES</color>";
					confirmClearText.text = "This will destroy discoveries and local highscores. Type "+s+" to confirm.\nPress any other key to cancel.";
					StartCoroutine("FinishConfirming");
				}else if( confirmString.Length > "yes".Length){
					StopConfirming();
				}else if(confirmString.ToLower().Equals("yes".Substring(0,confirmString.Length))){
					// Example: after typing Y, "y" is replaced, giving a red "Y" followed by "es".
					string replace = "yes".Replace(confirmString.ToLower(),"<color=\"#ff0000\">"+confirmString.ToUpper() +"</color>");
					confirmClearText.text = "This will destroy discoveries and local highscores. Type "+replace+" to confirm.\nPress any other key to cancel.";
				}else{
					StopConfirming();
				}
			}
		}
	}

	void StopConfirming(){
		confirming = false;
		confirmString = string.Empty;
		clearLocalData.gameObject.SetActive(true);
		confirmClearText.gameObject.SetActive(false);
		confirmClearText.text = "This will destroy discoveries and local highscores. Type yes to confirm.\nPress any other key to cancel.";
	}

	// Update is called once per frame
	void Update () {
		// finishingConfirm is true only while the shake runs, so this applies only during the
		// countdown.
		if(Input.anyKeyDown && finishingConfirm){
			StopCoroutine("FinishConfirming");
			StartCoroutine("StartConfirming");
			confirmClearText.transform.localPosition = ConfirmTextStartPosition;
		}
	}

	IEnumerator FinishConfirming(){
		bool stopped = false;
		yield return new WaitForEndOfFrame();
		finishingConfirm = true;
		confirming = false;
		float startTime = Time.time;
		Vector3 startPosition = confirmClearText.transform.position;

		do{
			float diff = Time.time - startTime;
			// Each axis is offset by a random amount in about ±0.5, scaled by elapsed seconds; at
			// 1 s the shake reaches ±0.5 units, and near 2 s about ±1.
			confirmClearText.transform.position = startPosition + new Vector3((Random.value-0.5f),(Random.value-0.5f))*diff;
			yield return new WaitForEndOfFrame();
		}while(Time.time-startTime < 2 && !stopped);

		if(!stopped){
			ClearLocalData();
		}
		confirmClearText.transform.position = startPosition;
		finishingConfirm = false;

	}

	void ClearLocalData(){
		PlayerPrefs.DeleteAll();
		// DeleteAll removes the volume keys too, so both are restored at 1, the slider maximum.
		PlayerPrefs.SetFloat("sfxLevel",1);
		PlayerPrefs.SetFloat("musicLevel",1);
		Unlock.SetUnlockStates();
		// Re-reads the reset volumes into the sliders and shows the clear button again.
		OnEnable();
	}
}
