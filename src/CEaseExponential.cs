using UnityEngine;

/// <summary>
/// Exponential (base 2, power 10) ease in, out or in-out, pinned to exactly 0 and 1 at the ends.
/// </summary>
public class CEaseExponential : CEaseAction {
	
	public void actionWithAction(CAction action, EaseType easeType) {
		initWithAction(action, easeType);
	}
	
	static float pow2(float x) {
		return (float)System.Math.Pow(2.0, x);
	}
	
	protected override float ease(float t) {
		if (t <= 0.0f || t >= 1.0f) {
			return t <= 0.0f ? 0.0f : 1.0f;
		}
		switch (mEaseType) {
		case EaseType.EaseIn:
			return pow2(10.0f * (t - 1.0f));
		case EaseType.EaseOut:
			return 1.0f - pow2(-10.0f * t);
		default:
			t = 2.0f * t - 1.0f;
			if (t < 0.0f) {
				return 0.5f * pow2(10.0f * t);
			}
			return 0.5f * (2.0f - pow2(-10.0f * t));
		}
	}
}
