using UnityEngine;
using System.Collections;

/// <summary>
/// GamePlay scr.
/// </summary>
public class GamePlayScr : GUIItemsManager {
	/// <summary>
	/// The bet amount.
	/// </summary>
	public GUIText _betAmount;
	
	/// <summary>
	/// The info.
	/// </summary>
	public GUIText _Info;
	
	/// <summary>
	/// The dice out come.
	/// </summary>
	public GUIText _DiceOutCome;
	
	/// <summary>
	/// The funds.
	/// </summary>
	public GUIText _Funds;
	
	/// <summary>
	/// The win amnt.
	/// </summary>
	public GUIText _winAmnt;
	
	/// <summary>
	/// The beting amnt display.
	/// </summary>
	public GameObject _betingAmntDisplay;
	
	/// <summary>
	/// The beting amnt display text.
	/// </summary>
	public GUIText _betingAmntDisplayText;
	
	/// <summary>
	/// The baloon.
	/// </summary>
	private GameObject baloon;
	
	/// <summary>
	/// The baloon text.
	/// </summary>
	private GUIText baloonText;
	
	/// <summary>
	/// The is game play start.
	/// </summary>
	private bool isGamePlayStart = false;
	
	/// <summary>
	/// The chips.
	/// </summary>
	private GameObject[] chips;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
		// Cached once; chips committed by a roll lose the "Chip" tag, so a later lookup finds only
		// uncommitted chips.
		chips = GameObject.FindGameObjectsWithTag("Chip");
		isGamePlayStart = true;
		
		Init ();
		
		// Shows the previous round's winnings before the stored value is zeroed at the end of
		// Start.
		_winAmnt.text = ""+DataHandler._winigAmount;
		
		setAsTabButton ("ButtonRoll");
		setButtonActive (0, true);
		
		// InsufficientFundsScr reads "GamePlay" to pick its background and to send Back to this
		// screen.
		PlayerPrefs.SetString("Status","GamePlay");
		
		if(PlayerPrefs.GetString("Sound")=="SoundOn")
		{
			GameObject.Find("SoundGamePlay").transform.audio.Play();
		}
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,"",null);
		
		DataHandler._Dice1OutCome = 0;
		DataHandler._Dice2OutCome = 0;
		DataHandler._winigAmount = 0;
	}
	
	/// <summary>
	/// Raises the selected event event.
	/// </summary>
	/// <param name="item">Item.</param>
	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps are ignored until the screen manager reports Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "ButtonRoll")
			{
				// Both totals restart at 0 on every roll, so the balloon coroutine sees only this
				// roll's result.
				DataHandler._winigAmount = 0;
				DataHandler._losingAmount = 0;
				_winAmnt.text = ""+DataHandler._winigAmount;
				GameObject.Find("Dice1").GetComponent<Dice>()._IsRoll = true;
				GameObject.Find("Dice2").GetComponent<Dice>()._IsRoll = true;
				
				//set all temp chip list as original chip list and remove from temp list
				foreach(Transform colliderName in GameObject.Find("GameManager").GetComponent<GamePlay>()._colliders[PlayerPrefs.GetInt("StackBtnCount")])
				{
					// Only active colliders of the current stake level are committed; temp chips
					// move to the permanent list.
					if(colliderName.gameObject.activeSelf)
					{
						foreach(GameObject chip in colliderName.gameObject.GetComponent<ColliderScript>()._tempChipList)
						{
							// Untagged chips drop out of FindGameObjectsWithTag("Chip") lookups.
							chip.tag = "Untagged";
							colliderName.gameObject.GetComponent<ColliderScript>()._chipList.Add(chip);
						}
						// Cleared after the inner loop, because changing the list while
						// enumerating it throws InvalidOperationException.
						colliderName.gameObject.GetComponent<ColliderScript>()._tempChipList.Clear();
						colliderName.gameObject.GetComponent<ColliderScript>()._tempBetingAmnt = 0;
					}
				}
				// Started by name, so renaming either coroutine is not caught at compile time.
				StartCoroutine("PlayDiceSound");
				StartCoroutine("TotalBetWinBaloon");
			}
			else if (item.name=="ButtonHome")
			{
				_screenManager.LoadScreen ("MainMenuScr");
				GameObject.Find("SoundGamePlay").transform.audio.Stop();
			}
			else if(item.name == "ButtonClear")
			{
				GameObject.Find("GameManager").GetComponent<GamePlay>().ClearChips();
			}
			else if(item.name=="ButtonBuyMore")
			{
				PlayerPrefs.SetString("Status","GamePlay");
				_screenManager.LoadScreen ("ShopScr");
				GameObject.Find("SoundGamePlay").transform.audio.Stop();
			}
			// Clears the info text that Update shows, after any settled tap.
			DataHandler._betOnSelectedObject = "";
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update () {
		// StackBtnCount indexes _totalBet and must stay within its length (0..3 from the menu).
		_betAmount.text = ""+DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")];
		_Info.text = DataHandler._betOnSelectedObject;
		_DiceOutCome.text = "DiceOutCome: "+DataHandler.getDiceOutCome();
		_Funds.text = ""+DataHandler.getFunds();
		
		if(isGamePlayStart)
		{
			moveChipToDest();
		}
		
		// The roll tab button is active only while both dice are still awake.
		if(!GameObject.Find("Dice1").rigidbody.IsSleeping() && !GameObject.Find("Dice2").rigidbody.IsSleeping())
		{
			setTabButtonActive (0, true);
		}
		else
		{
			setTabButtonActive (0, false);
		}
	}
	
	/// <summary>
	/// Plaies the dice sound.
	/// </summary>
	/// <returns>The dice sound.</returns>
	IEnumerator PlayDiceSound()
	{
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnDiceRoll();
	}
	
	/// <summary>
	/// Totals the bet win baloon.
	/// </summary>
	/// <returns>The bet win baloon.</returns>
	IEnumerator TotalBetWinBaloon()
	{
		// _winigAmount is read only after a fixed 4 s; a value still 0 shows no balloon.
		yield return new WaitForSeconds(4);
		// Scaled from a 1024x768 reference; at 2048x1536, x = 7.0 and z = 3.0.
		Vector3 pos = new Vector3(3.5f*Screen.width/1024f, transform.position.y, 1.5f*Screen.height/768f);
		if(DataHandler._winigAmount>0)
		{
			baloon = Instantiate(_betingAmntDisplay, new Vector3(pos.x, 0.3f, pos.z+0.2f), _betingAmntDisplay.transform.rotation) as GameObject;
			// GUI elements use viewport coordinates (0..1), hence the conversion.
			baloon.transform.position = Camera.main.WorldToViewportPoint(new Vector3(pos.x, 15, pos.z+0.1f));

			baloonText = Instantiate(_betingAmntDisplayText, new Vector3(pos.x, 0.3f, pos.z), Quaternion.identity) as GUIText;
			baloonText.transform.position = Camera.main.WorldToViewportPoint(new Vector3(pos.x, pos.y, pos.z+0.1f));
			baloonText.material.color = Color.black;
			baloonText.text = "+" + DataHandler._winigAmount;
			_winAmnt.text=""+DataHandler._winigAmount;
			
			Camera.main.GetComponent<AchievementsHandler>().setAchievements();
		}
	}
	
	/// <summary>
	/// Moves the chip to destination.
	/// </summary>
	private void moveChipToDest()
	{
		foreach(GameObject chip in chips)
		{
			// Moves 5 units per second; target z scales with height, e.g. 768 gives -2.4 and
			// 1536 gives -4.8.
			chip.transform.position = Vector3.MoveTowards(chip.transform.position, new Vector3(chip.transform.position.x, 0.03f, -2.4f*Screen.height/768f), Time.deltaTime*5);
		}
		// Only chips[0] is checked; an empty chips array throws here.
		if(chips[0].transform.position.z==-2.4f*Screen.height/768f)
		{
			isGamePlayStart = false;
		}
	}
}
