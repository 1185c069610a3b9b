using UnityEngine;

/// <summary>
/// Reports each funds milestone once, as achievement i + 1, when the funds first reach it.
/// </summary>
public class AchievementsHandler : MonoBehaviour {
	
	/// <summary>
	/// The funds milestones, rising; the i-th unlocks achievement i + 1.
	/// </summary>
	public int [] _fundsMilestones;
	
	/// <summary>
	/// Unlocks, in order, the achievements the current funds have reached since the last one kept.
	/// </summary>
	public void setAchievements()
	{
		if(_fundsMilestones == null)
		{
			return;
		}
		int funds = DataHandler.getFunds();
		int n = DataHandler.getAchievement();
		while(n < _fundsMilestones.Length && funds >= _fundsMilestones[n])
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, ""+(n+1), null);
			n++;
			DataHandler.setAchievement(n);
		}
	}
}
