using UnityEngine;

/// <summary>
/// Runs its actions one after another and completes with the last. When one completes, the next
/// begins within the same step, so a following CCallFunc fires in the same frame.
/// </summary>
public class CSequence : CAction {
	
	CAction[] mActions = new CAction[0];
	int miIndex = 0;
	
	public void actionWithActions(params CAction[] actions) {
		mActions = actions;
		markDriven(mActions);
	}
	
	protected internal override void startWithTarget() {
		miIndex = 0;
		if (mActions.Length > 0) {
			mActions[0].begin();
		}
	}
	
	protected internal override void step(float dt) {
		if (actionState != ActionState.ActionRun) {
			return;
		}
		while (miIndex < mActions.Length) {
			CAction current = mActions[miIndex];
			current.step(dt);
			if (current.actionState != ActionState.ActionComplete) {
				return;
			}
			// The next action starts now and only gets a zero step this frame.
			dt = 0.0f;
			miIndex++;
			if (miIndex < mActions.Length) {
				mActions[miIndex].begin();
			}
		}
		actionState = ActionState.ActionComplete;
	}
}
