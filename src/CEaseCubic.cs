/*
 * Bends the held action's normalized time along a cubic curve. Any ease type other than EaseIn or
 * EaseOut gets the in-out curve.
 */
using UnityEngine;

/// <summary>
/// Cubic ease in, out or in-out.
/// </summary>
public class CEaseCubic : CEaseAction {
	
	public void actionWithAction(CAction action, EaseType easeType) {
		initWithAction(action, easeType);
	}
	
	protected override float ease(float t) {
		switch (mEaseType) {
		case EaseType.EaseIn:
			return t * t * t;
		case EaseType.EaseOut:
			t -= 1.0f;
			return t * t * t + 1.0f;
		default:
			// In-out at t = 0.75: doubled is 1.5, minus 2 is -0.5, giving 0.5 × (-0.125 + 2) =
			// 0.9375.
			t *= 2.0f;
			if (t < 1.0f) {
				return 0.5f * t * t * t;
			}
			t -= 2.0f;
			return 0.5f * (t * t * t + 2.0f);
		}
	}
}
