/*
 * Steps every held action with the same time each frame. It completes once all of them have; those
 * finished early still get step calls, which return at once.
 */
using UnityEngine;

/// <summary>
/// Runs its actions together and completes when all of them have.
/// </summary>
public class CSpawnAction : CAction {
	
	CAction[] mActions = new CAction[0];
	
	public void actionWithActions(params CAction[] actions) {
		mActions = actions;
		markDriven(mActions);
	}
	
	protected internal override void startWithTarget() {
		foreach (CAction a in mActions) {
			a.begin();
		}
	}
	
	protected internal override void step(float dt) {
		if (actionState != ActionState.ActionRun) {
			return;
		}
		bool bAllDone = true;
		foreach (CAction a in mActions) {
			a.step(dt);
			if (a.actionState != ActionState.ActionComplete) {
				bAllDone = false;
			}
		}
		// An empty list counts as all done, so it completes on its first step.
		if (bAllDone) {
			actionState = ActionState.ActionComplete;
		}
	}
}
