using UnityEngine;

/// <summary>
/// Tints a GUITexture from its colour when the action starts to the given one.
/// </summary>
public class CChangeColorGUITexture : CAction {
	
	GUITexture mTarget;
	Color mTo;
	Color mFrom;
	
	public void actionWith(GUITexture target, Color to, float fDuration) {
		mTarget = target;
		mTo = to;
		duration = fDuration;
	}
	
	protected internal override void startWithTarget() {
		mFrom = mTarget.color;
	}
	
	protected internal override void update(float t) {
		if (mTarget != null) {
			mTarget.color = CChangeColorMat.lerpColor(mFrom, mTo, t);
		}
	}
}
