using UnityEngine;

/// <summary>
/// Title menu: builds the discoveries, options and exit buttons from the start button and routes
/// clicks to the menu FSM.
/// </summary>
public class TitleManager : MonoBehaviour {

	/// <summary>
	/// The start and scores buttons.
	/// </summary>
	public Button startButton, scoresButton;
	/// <summary>
	/// The discoveries, options and exit buttons, created at startup.
	/// </summary>
	private Button exitButton, discoveryButton, optionsButton;
	/// <summary>
	/// The menu fsm that controls the title screen.
	/// </summary>
	private FsmSystem menuFsm;
	/// <summary>
	/// Button group position offscreen as to not catch key events.
	/// </summary>
	public Transform buttonGroup;
	private Vector3 buttonGroupOP;
	private KeyboardButtonGroup kbg;

	// Use this for initialization
	void Awake () {
		// Added in Awake so the group exists before Start wires hover callbacks to it.
		kbg = gameObject.AddComponent<KeyboardButtonGroup>();
	}

	void Start(){
		AudioTriggerSystem.instance().QueueClip("menu_loop");
		AudioTriggerSystem.instance().PlayQueue(true,1);
		kbg.Setup(1,5);
		startButton.OnClick = OnClick;
		startButton.OnHover = kbg.SetActive;
		scoresButton.OnClick = OnClick;
		scoresButton.OnHover = kbg.SetActive;
		startButton.transform.parent = buttonGroup;
		scoresButton.transform.parent = buttonGroup;
		AddButtonAtPosition("DISCOVERIES",ref discoveryButton,1);
		AddButtonAtPosition("OPTIONS & CREDITS", ref optionsButton,2);
		AddButtonAtPosition("EXIT",ref exitButton,3);

		kbg.AddButton(0,0,startButton);
		kbg.AddButton(0,1,scoresButton);
		kbg.AddButton(0,2,discoveryButton);
		kbg.AddButton(0,3,optionsButton);
		kbg.AddButton(0,4,exitButton);

		// Stored as the home position that ShowButtons returns to and HideButtons offsets from.
		buttonGroupOP = buttonGroup.position;
	}

	/// <summary>
	/// Clones the start button, spacing copies below scores by the start-to-scores step.
	/// </summary>
	void AddButtonAtPosition(string name, ref Button obj, int position){
		// For example, start at y=0 and scores at y=-1 put position 2 at y=-3.
		obj = ((GameObject)Instantiate(startButton.gameObject,(scoresButton.transform.position - startButton.transform.position)*position+scoresButton.transform.position,Quaternion.identity)).GetComponent<Button>();
		obj.SetText(name);
		obj.OnClick = OnClick;
		obj.transform.parent = transform;
		obj.OnHover = kbg.SetActive;
		obj.transform.parent = buttonGroup;
	}

	void OnEnable(){
		kbg.enabled = true;
	}

	void OnDisable(){
		kbg.enabled = false;
	}

	public void SetFSM(FsmSystem _fsm){
		menuFsm = _fsm;
	}

	public void HideButtons(){
		// Slides the group 15 units left, off screen, so it stops catching key events.
		buttonGroup.positionTo(0.5f,buttonGroupOP + new Vector3(-15,0,0));
	}

	public void ShowButtons(){
		buttonGroup.positionTo(0.5f,buttonGroupOP);
	}
			
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The first call only highlights exit; a second call while it is active quits.
	/// </summary>
	public void SelectExit(){
		Debug.Log("selecting exit");
		if(!exitButton.active){
			Debug.Log("setting active");
			kbg.SetActive(exitButton);
		}else{
			exitButton.OnClick(exitButton);
		}
	}
	
	/// <summary>
	/// Called when title screen a button is clicked.
	/// </summary>
	/// <param name="buttonClicked">Button clicked.</param>
	void OnClick(Button buttonClicked){
		if(buttonClicked == startButton){
			this.menuFsm.PerformTransition(FsmTransitionId.Tutorial);
		}
		if(buttonClicked == discoveryButton){
			this.menuFsm.PerformTransition(FsmTransitionId.Discoveries);
		}
		if(buttonClicked == exitButton){
			Debug.Log("quitting game");
			Application.Quit();
		}
		if(buttonClicked == scoresButton){
			this.menuFsm.PerformTransition(FsmTransitionId.Highscores);
		}
		if(buttonClicked == optionsButton){
			this.menuFsm.PerformTransition(FsmTransitionId.Options);
		}

	}

}
