using UnityEngine;

/// <summary>
/// Base of the eases: runs an inner action over the same duration, with its time passed through
/// ease(t). The inner action completes with this one.
/// </summary>
public class CEaseAction : CAction {
	
	protected CAction mInner;
	protected EaseType mEaseType = EaseType.EaseIn;
	
	protected void initWithAction(CAction inner, EaseType easeType) {
		mInner = inner;
		mEaseType = easeType;
		duration = inner.duration;
		markDriven(new CAction[] { inner });
	}
	
	// The curve: exactly 0 at t = 0 and 1 at t = 1.
	protected virtual float ease(float t) {
		return t;
	}
	
	protected internal override void startWithTarget() {
		mInner.begin();
	}
	
	protected internal override void update(float t) {
		mInner.update(ease(t));
	}
	
	protected internal override void step(float dt) {
		base.step(dt);
		if (actionState == ActionState.ActionComplete) {
			mInner.actionState = ActionState.ActionComplete;
		}
	}
}
