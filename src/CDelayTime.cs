using UnityEngine;

/// <summary>
/// Does nothing for its duration.
/// </summary>
public class CDelayTime : CAction {
	
	public void actionWithDuration(float fDuration) {
		duration = fDuration;
	}
}
