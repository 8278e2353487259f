/*
 * Drives the title screen through a state machine. From Title it can enter high scores, options,
 * discoveries or the tutorial and restore prompt; the first three return to Title through
 * Complete. Entering a sub screen hides the other panels, shows its own, slides this object to
 * (0,-20,0) and disables the title, and LoadTitle slides it back to the origin. The back button
 * and Escape both fire Complete, except Escape on Title, which calls the title's SelectExit.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	private FsmSystem fsm;

	public TitleManager title;

	public Button back;

	public GameObject highscores;

	public GameObject options;

	public GameObject discoveries;

	public GameObject tutorialCheck;
	public GameObject restoreCheck;

	public TutorialCheck tutorial;
	public TutorialCheck restore;

	private Vector3 tutorialCheckOriginalPosition;
	private Vector3 restoreCheckOriginalPosition;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;

		fsm = new FsmSystem ();

		fsm.AddState (new FsmState (FsmStateId.Title)
			.WithBeforeEnteringAction (LoadTitle)
			.WithTransition(FsmTransitionId.Highscores, FsmStateId.HighScores)
			.WithTransition(FsmTransitionId.Options, FsmStateId.Options)
			.WithTransition(FsmTransitionId.Tutorial, FsmStateId.TutorialLoad)
			.WithTransition(FsmTransitionId.Discoveries, FsmStateId.Discoveries)
			);
		fsm.AddState (new FsmState (FsmStateId.HighScores)
			.WithBeforeEnteringAction (LoadHighscores)
			.WithTransition(FsmTransitionId.Complete, FsmStateId.Title));

		fsm.AddState (new FsmState (FsmStateId.Options)
			.WithBeforeEnteringAction (LoadOptions)
			.WithTransition(FsmTransitionId.Complete, FsmStateId.Title));
			
		fsm.AddState (new FsmState (FsmStateId.Discoveries)
			.WithBeforeEnteringAction (LoadDiscoveries)
			.WithBeforeLeavingAction(UnloadDiscoveries)
			.WithTransition(FsmTransitionId.Complete, FsmStateId.Title));

		// TutorialLoad registers no transitions of its own.
		fsm.AddState (new FsmState (FsmStateId.TutorialLoad)
			.WithBeforeEnteringAction (LoadTutorial));

		title.SetFSM (fsm);

		// Both prompts are shifted 15 units right at start, and LoadTutorial tweens them back to
		// these saved positions.
		restoreCheckOriginalPosition = restoreCheck.transform.position;
		restoreCheck.transform.position += new Vector3 (15, 0, 0);
		restore.enabled = false;
		restore.restoreGame = true;

		tutorialCheckOriginalPosition = tutorialCheck.transform.position;
		tutorialCheck.transform.position += new Vector3 (15, 0, 0);
		tutorial.enabled = false;

		back.OnClick = BackPressed;
	}

	void LoadTitle() {
		transform.positionTo (0.5f, new Vector3(0,0,0));
		title.enabled = true;
	}

	void HideAll() {
		options.SetActive (false);
		highscores.SetActive (false);
		discoveries.SetActive (false);
	}

	void LoadOptions() {
		HideAll ();
		options.SetActive (true);
		transform.positionTo (0.5f, new Vector3(0,-20,0));
		title.enabled = false;
	}

	void LoadDiscoveries() {
		HideAll ();
		discoveries.SetActive (true);
		// This is paired with UnloadDiscoveries, so each visit enables Discoveries again and its
		// OnEnable rebuild runs again.
		discoveries.GetComponent<Discoveries> ().enabled = true;
		transform.positionTo (0.5f, new Vector3(0,-20,0));
		title.enabled = false;
	}

	void UnloadDiscoveries() {
		discoveries.GetComponent<Discoveries> ().enabled = false;
	}

	void LoadHighscores() {
		HideAll ();
		highscores.SetActive (true);
		transform.positionTo (0.5f, new Vector3(0,-20,0));
		title.enabled = false;
	}

	

	void LoadTutorial() {
		// If noTutorial is set, a saved game brings up the restore prompt, and with no save the
		// game loads at once. If noTutorial is not set, the tutorial prompt appears.
		if (PlayerPrefs.HasKey ("noTutorial")) {
			if(PlayerPrefs.HasKey("SavedGame")){
				title.HideButtons();
				restoreCheck.transform.positionTo(0.5f, restoreCheckOriginalPosition);
				title.enabled = false;
				restore.enabled = true;
				// Highlights cell (0,0) of the prompt's button group, so Space or Return acts on
				// it without a first arrow press.
				restore.kbg.SetActive(0,0);
			}else {
				TransitionScreens.instance.LoadGame();
			}
		} else {
			title.HideButtons();
			tutorialCheck.transform.positionTo(0.5f, tutorialCheckOriginalPosition);
			title.enabled = false;
			tutorial.enabled = true;
			tutorial.kbg.SetActive(0,0);
		}
	}

	void BackPressed(Button b) {
		fsm.PerformTransition (FsmTransitionId.Complete);
	}

	// Update is called once per frame
	void Update () {

		

		// for computer, escape will back you up
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(fsm.CurrentStateID == FsmStateId.Title) {
				title.SelectExit();
			} else {
				BackPressed(back);
			}
		}
	}
}
