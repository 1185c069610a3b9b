using UnityEngine;

/// <summary>
/// Elastic ease in, out or in-out (period 0.3, 0.45 for in-out). Exactly 0 and 1 at the ends,
/// overshooting in between.
/// </summary>
public class CEaseElastic : CEaseAction {
	
	public void actionWithAction(CAction action, EaseType easeType) {
		initWithAction(action, easeType);
	}
	
	// 2^expo * sin((x - period/4) * 2pi / period)
	static float wave(float fExpo, float x, float fPeriod) {
		return (float)(System.Math.Pow(2.0, fExpo) * System.Math.Sin((x - fPeriod / 4.0) * 2.0 * System.Math.PI / fPeriod));
	}
	
	protected override float ease(float t) {
		if (t <= 0.0f || t >= 1.0f) {
			return t <= 0.0f ? 0.0f : 1.0f;
		}
		switch (mEaseType) {
		case EaseType.EaseIn:
			return -wave(10.0f * (t - 1.0f), t - 1.0f, 0.3f);
		case EaseType.EaseOut:
			return wave(-10.0f * t, t, 0.3f) + 1.0f;
		default:
			t = 2.0f * t - 1.0f;
			if (t < 0.0f) {
				return -0.5f * wave(10.0f * t, t, 0.45f);
			}
			return 0.5f * wave(-10.0f * t, t, 0.45f) + 1.0f;
		}
	}
}
