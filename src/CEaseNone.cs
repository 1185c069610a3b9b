using UnityEngine;

/// <summary>
/// Runs the inner action on plain time.
/// </summary>
public class CEaseNone : CEaseAction {
	
	public void actionWithAction(CAction action) {
		initWithAction(action, EaseType.EaseIn);
	}
}
