using UnityEngine;

/// <summary>
/// Base of the timed actions. runAction() starts it; its Update then advances it by Time.deltaTime
/// and applies the target at t = elapsed / duration, completing at t = 1. An action held by a
/// sequence, spawn or ease is driven by its holder, and its own Update does nothing.
/// </summary>
public class CAction : MonoBehaviour {
	
	public float duration = 0.0f;
	public ActionState actionState = ActionState.ActionNotRunning;
	
	protected float mfElapsed = 0.0f;
	internal bool mbDriven = false;
	
	public void runAction() {
		begin();
	}
	
	// Starts running, whether by runAction or by the holder.
	internal void begin() {
		mfElapsed = 0.0f;
		actionState = ActionState.ActionRun;
		startWithTarget();
	}
	
	// Captures the start values.
	protected internal virtual void startWithTarget() {
	}
	
	// Applies the action at normalized time t (0 to 1; eases may overshoot).
	protected internal virtual void update(float t) {
	}
	
	// Advances a running action by dt. Zero duration completes on the first step, at t = 1.
	protected internal virtual void step(float dt) {
		if (actionState != ActionState.ActionRun) {
			return;
		}
		mfElapsed += dt;
		float t = (duration > 0.0f && mfElapsed < duration) ? mfElapsed / duration : 1.0f;
		update(t);
		if (t >= 1.0f) {
			actionState = ActionState.ActionComplete;
		}
	}
	
	protected static void markDriven(CAction[] actions) {
		foreach (CAction a in actions) {
			a.mbDriven = true;
		}
	}
	
	// Protected, not private, so a reflective lookup on a subclass type still finds it.
	protected void Update () {
		if (!mbDriven) {
			step(Time.deltaTime);
		}
	}
}
