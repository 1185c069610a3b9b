using UnityEngine;

/// <summary>
/// Tints a material from its colour when the action starts to the given one.
/// </summary>
public class CChangeColorMat : CAction {
	
	Material mTarget;
	Color mTo;
	Color mFrom;
	
	public void actionWith(Material target, Color to, float fDuration) {
		mTarget = target;
		mTo = to;
		duration = fDuration;
	}
	
	protected internal override void startWithTarget() {
		mFrom = mTarget.color;
	}
	
	protected internal override void update(float t) {
		if (mTarget != null) {
			mTarget.color = lerpColor(mFrom, mTo, t);
		}
	}
	
	// Component-wise and unclamped, so overshooting eases pass through.
	internal static Color lerpColor(Color from, Color to, float t) {
		return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
			from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
	}
}
