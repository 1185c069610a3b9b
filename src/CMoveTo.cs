using UnityEngine;

/// <summary>
/// Moves a GameObject's position from where it is when the action starts to a point (x and y; z kept).
/// </summary>
public class CMoveTo : CAction {
	
	GameObject mTarget;
	Vector2 mTo;
	Vector3 mFrom;
	
	public void actionWith(GameObject target, Vector2 to, float fDuration) {
		mTarget = target;
		mTo = to;
		duration = fDuration;
	}
	
	protected internal override void startWithTarget() {
		mFrom = mTarget.transform.position;
	}
	
	protected internal override void update(float t) {
		if (mTarget == null) {
			return;
		}
		mTarget.transform.position = new Vector3(mFrom.x + (mTo.x - mFrom.x) * t, mFrom.y + (mTo.y - mFrom.y) * t, mFrom.z);
	}
}
