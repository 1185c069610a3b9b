using UnityEngine;

/// <summary>
/// Scales a GameObject's localScale x and y from their values when the action starts; z kept.
/// </summary>
public class CScaleTo : CAction {
	
	GameObject mTarget;
	Vector2 mTo;
	Vector3 mFrom;
	
	public void actionWith(GameObject target, Vector2 scale, float fDuration) {
		mTarget = target;
		mTo = scale;
		duration = fDuration;
	}
	
	protected internal override void startWithTarget() {
		mFrom = mTarget.transform.localScale;
	}
	
	protected internal override void update(float t) {
		if (mTarget == null) {
			return;
		}
		mTarget.transform.localScale = new Vector3(mFrom.x + (mTo.x - mFrom.x) * t, mFrom.y + (mTo.y - mFrom.y) * t, mFrom.z);
	}
}
