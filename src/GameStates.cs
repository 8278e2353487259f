/*
 * Runs a two-state machine, Game and Pause, that either enables the game component or shows the
 * pause menu. Escape toggles between the states, the menu button only pauses, and Update forwards
 * each frame to the current state's update action.
 */
using UnityEngine;

public class GameStates : MonoBehaviour {

	public AllTogether game;
	public PauseMenu pause;

	public FsmSystem fsm;

	public Button menuLoad;

	// Use this for initialization
	void Start () {
		fsm = new FsmSystem();

		fsm.AddState (new FsmState(FsmStateId.Game)
		              .WithUpdateAction(GameUpdate)
			.WithBeforeLeavingAction(ExitGame)
			.WithBeforeEnteringAction(StartGame)
			.WithTransition(FsmTransitionId.Pause, FsmStateId.Pause));

		fsm.AddState (new FsmState (FsmStateId.Pause)
			.WithBeforeLeavingAction(ExitPause)
			.WithBeforeEnteringAction(StartPause)
			.WithUpdateAction(PauseUpdate)
		    .WithTransition(FsmTransitionId.Game, FsmStateId.Game)
			);
				

		// The pause menu gets the same FsmSystem so it can trigger transitions itself; it starts
		// disabled.
		pause.fsm = fsm;
		pause.enabled = false;

		menuLoad.OnClick = MenuClicked;
	}

	void MenuClicked(Button b) {
		// The check is needed because the Pause state registers no Pause transition.
		if(fsm.CurrentStateID == FsmStateId.Game) {
			fsm.PerformTransition(FsmTransitionId.Pause);
		}
	}

	void StartGame() {
		game.enabled = true;
	}

	void ExitGame() {
		game.enabled = false;
	}

	void ExitPause() {
		pause.enabled = false;

		pause.gameObject.SetActive (false);
	}

	void StartPause() {
		pause.enabled = true;
		pause.gameObject.SetActive (true);
	}

	void GameUpdate() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			fsm.PerformTransition(FsmTransitionId.Pause);
		}
	}

	void PauseUpdate() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			fsm.PerformTransition(FsmTransitionId.Game);
		}
	}

	// Update is called once per frame
	void Update () {
		fsm.CurrentState.Update();
	}
}
