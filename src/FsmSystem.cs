using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A finite state machine; the first state added is the current one. Transitions run the old
/// state's leaving action, then the new state's entering action.
/// </summary>
public class FsmSystem {

	List<FsmState> states = new List<FsmState>();

	public FsmState CurrentState { get; private set; }

	public FsmStateId CurrentStateID {
		get { return CurrentState == null ? FsmStateId.NullStateID : CurrentState.ID; }
	}

	public void AddState(FsmState s){
		states.Add(s);
		if(CurrentState == null){
			CurrentState = s;
		}
	}

	/// <summary>
	/// A transition the current state lacks, or one to a state never added, logs an error and
	/// changes nothing.
	/// </summary>
	public void PerformTransition(FsmTransitionId t){
		FsmStateId id = CurrentState == null ? FsmStateId.NullStateID : CurrentState.GetTarget(t);
		FsmState next = states.Find(s => s.ID == id);
		if(id == FsmStateId.NullStateID || next == null){
			Debug.LogError("FSM: state " + CurrentStateID + " has no transition " + t);
			return;
		}
		if(CurrentState.beforeLeaving != null){
			CurrentState.beforeLeaving();
		}
		CurrentState = next;
		if(next.beforeEntering != null){
			next.beforeEntering();
		}
	}
}
