using UnityEngine;

/// <summary>
/// Calls a method once on its first step and completes at once (zero duration).
/// </summary>
public class CCallFunc : CAction {
	
	System.Action mCallBack;
	
	public void actionWithCallBack(System.Action callBack) {
		mCallBack = callBack;
		duration = 0.0f;
	}
	
	protected internal override void update(float t) {
		if (mCallBack != null) {
			mCallBack();
		}
	}
}
