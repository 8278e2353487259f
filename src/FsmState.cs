using System;
using System.Collections.Generic;

/// <summary>
/// One state of an FsmSystem: its id, optional update, entering and leaving actions, and the
/// transitions leading out of it.
/// </summary>
public class FsmState {

	public FsmStateId ID;
	internal Action beforeEntering;
	internal Action beforeLeaving;
	Action updateAction;
	Dictionary<FsmTransitionId, FsmStateId> transitions = new Dictionary<FsmTransitionId, FsmStateId>();

	public FsmState(FsmStateId id){
		ID = id;
	}

	public FsmState WithUpdateAction(Action a){
		updateAction = a;
		return this;
	}

	public FsmState WithBeforeEnteringAction(Action a){
		beforeEntering = a;
		return this;
	}

	public FsmState WithBeforeLeavingAction(Action a){
		beforeLeaving = a;
		return this;
	}

	public FsmState WithTransition(FsmTransitionId t, FsmStateId target){
		transitions[t] = target;
		return this;
	}

	/// <summary>
	/// The target of transition t, or NullStateID when this state has no such transition.
	/// </summary>
	internal FsmStateId GetTarget(FsmTransitionId t){
		FsmStateId s;
		return transitions.TryGetValue(t, out s) ? s : FsmStateId.NullStateID;
	}

	public void Update(){
		if(updateAction != null){
			updateAction();
		}
	}
}
