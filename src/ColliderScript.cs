/*
 * Holds the chips and amounts bet on one table area, shows its highlight, and settles the bet when
 * told it won or lost. ChipSelection adds chips and amounts on drop and sets _isRayColliding while
 * a chip hovers; OnWinBet and OnLoseBet act on _chipList, then empty it and reset _betingAmount.
 */
using UnityEngine;
using System.Collections;

public class ColliderScript : MonoBehaviour {
	public int _betingAmount=0;
	public int _tempBetingAmnt=0;
	
	public  System.Collections.ArrayList _chipList;
	public  System.Collections.ArrayList _tempChipList;
	public bool _isRayColliding=false;
	
	public Material[] _HighLightMaterial;
	
	public bool _BetIsOn=false;
	// Use this for initialization
	void Start () {
		_chipList=new System.Collections.ArrayList();
		_tempChipList=new System.Collections.ArrayList();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Hover highlight wins over the chips-present highlight; with neither, the renderer is
		// hidden.
		if (_isRayColliding==true && gameObject.tag=="Colliders") {
			
			if (renderer.enabled==false) {
				renderer.enabled=true;
			}
			renderer.material=_HighLightMaterial[0];
			// Cleared at once, so the hover highlight lasts only while ChipSelection keeps setting
			// it.
			_isRayColliding=false;	
		}
		else if(_chipList.Count>0 || _tempChipList.Count>0)
		{
			if (renderer.enabled==false) {
				renderer.enabled=true;
			}
			renderer.material=_HighLightMaterial[1];
		}
		else {
			if(renderer.enabled==true)
			renderer.enabled=false;
		}
	}
	/// <summary>
	/// Funds are not touched, having been taken when chips were placed; odd-chip totals plus
	/// _betingAmount leave the layout total and join _losingAmount, so a stake of 10 with an odd
	/// chip of 20 removes 30.
	/// </summary>
	public void OnLoseBet()
	{
		int odds=0;
	if (_chipList.Count>0) {
			foreach(GameObject obj in _chipList)
			{
				obj.GetComponent<Chip>()._isMoveOnLose=true;
				obj.GetComponent<Chip>().isLost=true;
				if(obj.tag=="OddChip")
				{
					odds+=obj.GetComponent<Chip>()._totalOddBetAmnt;
					if(obj.GetComponent<Chip>()._chipOddBetBg!=null){
						Destroy(obj.GetComponent<Chip>()._chipOddBetBg);
					}
					if(obj.GetComponent<Chip>()._chipOddBetText!=null){
						Destroy(obj.GetComponent<Chip>()._chipOddBetText.gameObject);
					}
				}
			}
			odds+=_betingAmount;
			_betingAmount=0;
			_BetIsOn=false;
			_chipList.Clear();
			DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")]-=odds;
			DataHandler._losingAmount+=odds;
			
			// These six areas play the max-loss sound.
			if(gameObject.name=="5 to 1 Any Seven 5 to1" || gameObject.name=="8 to 1 any crap 8 to1" || gameObject.name=="30to1_L" || gameObject.name=="30to1_R" || gameObject.name=="15to1_L" || gameObject.name=="15to1_R")
			{
				Debug.Log ("MaxLoss");
				GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnMaxLoss();
			}
			
		}
	}
	/// <summary>
	/// Returns stake plus ratio times stake, so a stake of 10 at ratio 8 adds 90 to funds and to
	/// _winigAmount; the stake and odd totals are then taken off the layout total.
	/// </summary>
	public void OnWinBet(int ratio)
	{
		int odds=0;
		if (_chipList.Count>0) {
			DataHandler.setFunds(DataHandler.getFunds()+(_betingAmount*(ratio+1)));
			DataHandler._winigAmount+= _betingAmount*(ratio+1);
			odds+=_betingAmount;
			Camera.main.GetComponent<AchievementsHandler>().setAchievements();
			foreach(GameObject obj in _chipList)
			{
				obj.GetComponent<Chip>().onWin();
				if(obj.tag=="OddChip")
				{
					// Each odd chip pays three times its total, so a total of 20 adds 60.
					DataHandler._winigAmount+=obj.GetComponent<Chip>()._totalOddBetAmnt*3;
					DataHandler.setFunds(DataHandler.getFunds()+(obj.GetComponent<Chip>()._totalOddBetAmnt*3));
					odds+=obj.GetComponent<Chip>()._totalOddBetAmnt;
					if(obj.GetComponent<Chip>()._chipOddBetBg!=null){
						Destroy(obj.GetComponent<Chip>()._chipOddBetBg);
					}
					if(obj.GetComponent<Chip>()._chipOddBetText!=null){
						Destroy(obj.GetComponent<Chip>()._chipOddBetText.gameObject);
					}
					Camera.main.GetComponent<AchievementsHandler>().setAchievements();
				}
			}
			_chipList.Clear();
			_betingAmount=0;
			DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")]-=odds;
			// The same six areas as in OnLoseBet play the max-win sound.
			if(gameObject.name=="5 to 1 Any Seven 5 to1" || gameObject.name=="8 to 1 any crap 8 to1" || gameObject.name=="30to1_L" || gameObject.name=="30to1_R" || gameObject.name=="15to1_L" || gameObject.name=="15to1_R")
			{
				GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnMaxWin();
			}
			
		}
	}
}
