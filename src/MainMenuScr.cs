using UnityEngine;
using System;

/// <summary>
/// Main menu scr.
/// </summary>
public class MainMenuScr : GUIItemsManager {
	/// <summary>
	/// The remove add button.
	/// </summary>
	public GameObject _RemoveAddButton;
	
	/// <summary>
	/// The bg.
	/// </summary>
	public GameObject _Bg;
	
	/// <summary>
	/// The bonus button.
	/// </summary>
	public GameObject _BonusButton;
	
	/// <summary>
	/// The bonus image.
	/// </summary>
	public GameObject _BonusImage;
	
	/// <summary>
	/// The funds.
	/// </summary>
	public GUIText _Funds;
	
	/// <summary>
	/// The text time.
	/// </summary>
	public GUIText _TextTime;
	
	/// <summary>
	/// if the timer is over, then the user is allowed to get bonus.
	/// </summary>
	private DateTime target;
	
	public int _hours;
	public int _minutes;
	public int _seconds;
	
	/// <summary>
	/// The is game play start.
	/// </summary>
	private bool isGamePlayStart = false;
	
	/// <summary>
	/// The chips.
	/// </summary>
	private GameObject[] chips;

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
	/// The _ bg game play.
	/// </summary>
	private GameObject _BgGamePlay;
	
	/// <summary>
	/// The _ bg tex.
	/// </summary>
	public Texture2D [] _BgTex;
	
	/// <summary>
	/// The _gui text stack.
	/// </summary>
	public GUIText _guiTextStack;
	
	/// <summary>
	/// The stack minimum value arr.
	/// </summary>
	public int [] _stackMinValueArr;
	
	/// <summary>
	/// The stack max value arr.
	/// </summary>
	public int [] _stackMaxValueArr;
	
	/// <summary>
	/// The stack image.
	/// </summary>
	public GameObject _stackImage;
	
	/// <summary>
	/// The F b pop up.
	/// </summary>
	public GameObject _FBPopUp;
	
	/// <summary>
	/// The F b close button.
	/// </summary>
	public GameObject _FBCloseBtn;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		Init ();
		
		// A missing key also counts as the first run.
		if(PlayerPrefs.GetString("IsFirstTime") != "false")//firsttime
		{
			PlayerPrefs.SetString("IsFirstTime", "false");//set to false -> can be played 2nd time application open
			// Must run before the first Update, which parses this stored time and would throw on
			// an empty value.
			setLastCollectedTime ();
			// Funds are set, not added, to 500.
			DataHandler.setFunds(500);//Set funds to 500 -> 1st time
			Camera.main.GetComponent<AchievementsHandler>().setAchievements();
			PlayerPrefs.SetString("Sound","SoundOn"); //set sound
			createHourlyBonusNotificationforCraps ();
		}
		chips = GameObject.FindGameObjectsWithTag("Chip");
		
		isGamePlayStart = true;
		
		PlayerPrefs.SetString ("Status", "MainMenu");
		
		_Funds.text=""+DataHandler.getFunds();
		
		setAsTabButton ("ButtonSound");
		setButtonActive (0, true);
		
		if(PlayerPrefs.GetString("Sound")=="SoundOn")
		{
			GameObject.Find("SoundMainMenu").transform.audio.Play();
		}
		
		if(DataHandler.getRemoveAddButtonStatus()==1)
		{
			_RemoveAddButton.SetActive(false);
		}
		else
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,"",null);
		}
		
		Camera.main.GetComponent<AchievementsHandler>().setAchievements();

		//code for stacks
		_BgGamePlay = GameObject.Find("Plane");
		// _BgTex needs one texture per stake level, indices 0..3.
		_BgGamePlay.renderer.material.mainTexture = _BgTex[PlayerPrefs.GetInt("StackBtnCount")];
		foreach(GameObject chip in chips)
		{
			chip.GetComponent<Chip>().setChipsTexture();
		}
		GameObject.Find("GameManager").GetComponent<ChipSelection>().setMode();
		
		GameObject.Find("Dice1").GetComponent<Dice>().setInitailposition();
		GameObject.Find("Dice2").GetComponent<Dice>().setInitailposition();
		
		// Must follow the _BgGamePlay and chips assignments, since it uses both.
		AfterHighOrLowBtnPressed();
		
		setAsTabButton ("ButtonLowStack");
		
		setAsTabButton ("ButtonHighStack");
		
		setButtonActive (1, true);
		setButtonActive (2, true);
		
		setAsTabButton ("ButtonBonusCollectNow");
		setAsTabButton ("ButtonBuyMore");
		setAsTabButton ("ButtonFB");
		setAsTabButton ("ButtonHelp");
		setAsTabButton ("ButtonPlay");
		setAsTabButton ("ButtonRemoveAdd");
		setAsTabButton ("ButtonScore");
		
		// The counter starts at 0, so the prompt fires on the sixth start, then every sixth start
		// after the reset.
		if(PlayerPrefs.GetInt("RateItCount")==5)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,"", null);
			PlayerPrefs.SetInt("RateItCount",0);
		}
		else
		{
			PlayerPrefs.SetInt("RateItCount", PlayerPrefs.GetInt("RateItCount")+1);
		}
	}
	
	/// <summary>
	/// Sets all the buttons active.
	/// </summary>
	private void setAllButtonsActive()
	{
		// set all the previous buttons true
		for(int i=1;i<10;i++)
		{
			// Indices 1..9; button 0 keeps its state.
			setButtonActive (i, true);
		}
		// The low and high stake buttons are disabled at the range ends 0 and 3.
		if(PlayerPrefs.GetInt("StackBtnCount")==0)
		{
			setButtonActive (1, false);
		}else
		{
			setButtonActive (1, true);
		}
		if(PlayerPrefs.GetInt("StackBtnCount")==3)
		{
			setButtonActive (2, false);
		}
		else
		{
			setButtonActive (2, true);
		}
	}
	
	/// <summary>
	/// Sets all the buttons de active.
	/// </summary>
	private void setAllButtonsDeActive()
	{
		// set all the previous buttons false
		for(int i=1;i<10;i++)
		{
			setButtonActive (i, false);
		}
	}
	
	/// <summary>
	/// Raises the selected event event.
	/// </summary>
	/// <param name="item">Item.</param>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name=="ButtonSound")
			{
				setButtonActive(0,false);   
			}
			else if(item.name == "ButtonPlay")
			{
				// Play is allowed with funds at or above the stake minimum or with bets already
				// placed on that stake. With min 50000, funds 20000 and no bet, it goes to
				// InsufficientFundScr.
				if(DataHandler.getFunds()>=_stackMinValueArr[PlayerPrefs.GetInt("StackBtnCount")] || DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")]>0)
				{
					_screenManager.LoadScreen ("GamePlayScr");
					GameObject.Find("SoundMainMenu").transform.audio.Stop();
					
					GameObject.Find("GameManager").GetComponent<ChipSelection>().setMode();
					GamePlay gamePlay = GameObject.Find("GameManager").GetComponent<GamePlay>();
					gamePlay.ChangePointObjectPosition(gamePlay._pointValues[PlayerPrefs.GetInt("StackBtnCount")]);
					gamePlay.setPlceBetColliderAndDontPlaceBetCollider();
					
				}
				else
				{
					// This value is not "GamePlay", so that screen hides _Bg[1] and Back returns
					// here.
					PlayerPrefs.SetString("Status","MainMenuScr");
					
					// The clone, named "Bg(Clone)", is scaled against 1024x768; a 2048-wide screen
					// doubles the x scale.
					GameObject background = Instantiate(_Bg, _Bg.transform.position, _Bg.transform.rotation) as GameObject;
					background.transform.localScale = new Vector3(background.transform.localScale.x * Screen.width / 1024f, background.transform.localScale.y * Screen.height / 768f, background.transform.localScale.z);
					_screenManager.LoadScreen("InsufficientFundScr");
				}
			}
			else if (item.name=="ButtonBuyMore")
			{
				GameObject background = Instantiate(_Bg, _Bg.transform.position, _Bg.transform.rotation) as GameObject;
				background.transform.localScale = new Vector3(background.transform.localScale.x * Screen.width / 1024f, background.transform.localScale.y * Screen.height / 768f, background.transform.localScale.z);
				
				_screenManager.LoadScreen ("ShopScr");
				GameObject.Find("SoundMainMenu").transform.audio.Stop();
			}
			else if (item.name=="ButtonBonusCollectNow")
			{				
				AppLovin.ShowRewardedInterstitial();
				
				// Restarts the countdown at now plus _hours:_minutes:_seconds.
				setLastCollectedTime ();
				// The 200 here must match the "+200" balloon text.
				DataHandler.setFunds(DataHandler.getFunds()+200);
				_Funds.text=""+DataHandler.getFunds();
				BettingAmountDisplayBallon();
				Camera.main.GetComponent<AchievementsHandler>().setAchievements();
				
				createHourlyBonusNotificationforCraps ();
			}
			else if (item.name=="SoundOn")
			{
				GameObject.Find("GameManager").GetComponent<SoundManager>().unMuteTheSound();
				GameObject.Find("SoundMainMenu").transform.audio.Play();
			}
			else if (item.name=="SoundOff")
			{
				GameObject.Find("GameManager").GetComponent<SoundManager>().muteTheSound();
			}
			else if (item.name == "ButtonScore")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, "Test_Displayed", null);
			}
			else if (item.name == "ButtonRemoveAdd")
			{
				// Id "1" must match the case handled in onButtonRemoveAddClicked.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", onButtonRemoveAddClicked);
			}
			else if (item.name == "ButtonHighStack")
			{
				// StackBtnCount stays within 0..3, and every array indexed by it needs four
				// entries.
				if(PlayerPrefs.GetInt("StackBtnCount")<3)
				{
					PlayerPrefs.SetInt("StackBtnCount",PlayerPrefs.GetInt("StackBtnCount")+1);
					AfterHighOrLowBtnPressed();
				}
			}
			else if (item.name == "ButtonLowStack")
			{
				if(PlayerPrefs.GetInt("StackBtnCount")>0)
				{
					PlayerPrefs.SetInt("StackBtnCount",PlayerPrefs.GetInt("StackBtnCount")-1);
					AfterHighOrLowBtnPressed();
				}
			}
			else if(item.name=="ButtonFB")
			{
				_FBPopUp.SetActive(true);
				_FBCloseBtn.SetActive(true);
				setAllButtonsDeActive();
			}
			else if(item.name=="ButtonFBClose")
			{
				_FBPopUp.SetActive(false);
				_FBCloseBtn.SetActive(false);
				setAllButtonsActive();
			}
			
			// Rechecked after each tap, so the button hides once the purchase flag is set.
			if(DataHandler.getRemoveAddButtonStatus()==1)
			{
				_RemoveAddButton.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Afters the high or low bt pressed.
	/// </summary>
	public void AfterHighOrLowBtnPressed()
	{
		String minValue = ""+_stackMinValueArr[PlayerPrefs.GetInt("StackBtnCount")];
		String maxValue = ""+_stackMaxValueArr[PlayerPrefs.GetInt("StackBtnCount")];
		// Only exact values are abbreviated: 50000 becomes "50k", 5000000 (max only) becomes "5m",
		// and 500 stays "500".
		if(minValue == ""+50000)
		{
			minValue = "50k";
		}
		if(maxValue == ""+50000)
		{
			maxValue = "50k";
		}
		else if(maxValue == ""+5000000)
		{
			maxValue = "5m";
		}
		_guiTextStack.text = minValue+"/"+maxValue;
		
		_BgGamePlay.renderer.material.mainTexture = _BgTex[PlayerPrefs.GetInt("StackBtnCount")];
		foreach(GameObject chip in chips)
		{
			chip.GetComponent<Chip>().setChipsTexture();
		}
		
		if(PlayerPrefs.GetInt("StackBtnCount")==0)
		{
			setButtonActive (1, false);
			
		}else
		{
			setButtonActive (1, true);
		}
		
		if(PlayerPrefs.GetInt("StackBtnCount")==3)
		{
			setButtonActive (2, false);
		}
		else
		{
			setButtonActive (2, true);
		}
	}
	
	/// <summary>
	/// Raises the button remove add clicked event.
	/// </summary>
	/// <param name="reqType">Req type.</param>
	/// <param name="requestedId">Requested identifier.</param>
	/// <param name="receivedStatus">Received status.</param>
	public void onButtonRemoveAddClicked(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("Data Received");
		// Only "true" grants anything; "false" or any other status returns with no change.
		if(receivedStatus == "false")
		{
			return;
		}
		else if(receivedStatus == "true")
		{
			switch(reqType)
			{
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				switch(requestedId)
				{
				// A purchase grants +500 funds and sets flag 1, which hides the button here and
				// banners in other screens.
				case "1":
					Debug.Log("Request completed");
					
					_RemoveAddButton.SetActive(false);
					DataHandler.setRemoveAddButtonStatus(1);
				
					DataHandler.setFunds(DataHandler.getFunds()+500);
					_Funds.text = ""+DataHandler.getFunds();
					
					Camera.main.GetComponent<AchievementsHandler>().setAchievements();
					break;
				}
				break;
			}
		}
		else
		{
			return;
		}
	}
	
	
	/// <summary>
	/// Creates the hourly bonus notificationfor craps.
	/// </summary>
	private void createHourlyBonusNotificationforCraps()
	{
		// Only one bonus notification is kept: the new one replaces any scheduled before.
		NotificationServices.CancelAllLocalNotifications();
		LocalNotification notification = new LocalNotification();
		notification.fireDate = getLastCollectedTime();
		notification.alertBody = "Your hourly bonus is ready to collect!";
		NotificationServices.ScheduleLocalNotification(notification);
	}
	
	// Update is called once per frame
	void Update () {
		// The stored value is when the bonus becomes available, so dateDiff is positive while the
		// countdown runs.
		TimeSpan dateDiff = getLastCollectedTime() - System.DateTime.Now;
		
		// A later calendar date than the stored one makes the bonus available regardless of
		// dateDiff.
		if(DateTime.Now.Date>getLastCollectedTime().Date)
		{
			if(_BonusImage.activeSelf)
			{
				_BonusImage.SetActive(false);
			}
			if(!_BonusButton.activeSelf)
			{
				_BonusButton.SetActive(true);
			}
			
			_TextTime.text = "00:00:00";
		}
		else
		{
			// TimeSpan.Hours excludes whole days, so only the hours, minutes and seconds parts are
			// tested.
			if(dateDiff.Hours>0 || dateDiff.Minutes>0 || dateDiff.Seconds>0)
			{
				if(!_BonusImage.activeSelf)
				{
					_BonusImage.SetActive(true);
				}
				if(_BonusButton.activeSelf)
				{
					_BonusButton.SetActive(false);
				}
				
				// No zero padding; 1 h 5 min 9 s displays as "1:5:9".
				_TextTime.text = ""+dateDiff.Hours +":"+
					dateDiff.Minutes+":"+
						dateDiff.Seconds;
			}
			else
			{
				if(!_BonusButton.activeSelf)
				{
					_BonusButton.SetActive(true);
				}
				if(_BonusImage.activeSelf)
				{
					_BonusImage.SetActive(false);
				}
				_TextTime.text = "00:00:00";
			}
		}
		
		if(isGamePlayStart)
		{
			moveChipToDest();
		}
	}
	
	/// <summary>
	/// Sets the last collected time.
	/// </summary>
	private void setLastCollectedTime()
	{
		// Written with DateTime.ToString and read back with DateTime.Parse, both in the current
		// culture, so the two formats must stay matched.
		PlayerPrefs.SetString("LastCollectedTime",""+(DateTime.Now.Add(new TimeSpan(_hours, _minutes, _seconds))));
	}
	
	/// <summary>
	/// Gets the last collected time.
	/// </summary>
	/// <returns>The last collected time.</returns>
	private DateTime getLastCollectedTime()
	{
		// Throws FormatException if the key is missing or empty; Start writes it on the first run.
		return DateTime.Parse(PlayerPrefs.GetString("LastCollectedTime"));
	}
	
	/// <summary>
	/// Moves the chip to destination.
	/// </summary>
	private void moveChipToDest()
	{
		foreach(GameObject chip in chips)
		{
			chip.transform.position = Vector3.MoveTowards(chip.transform.position, new Vector3(chip.transform.position.x, 0.03f, -4.44f*Screen.height/768f), Time.deltaTime*5);
		}
		// The stop test uses chips[0] only; at a height of 768 the target z is -4.44.
		if(chips[0].transform.position.z==-4.44f*Screen.height/768f)
		{
			isGamePlayStart = false;
		}
	}
	
	/// <summary>
	/// Bettings the amount display ballon.
	/// </summary>
	private void BettingAmountDisplayBallon()
	{
		baloon = Instantiate(_betingAmntDisplay) as GameObject;
		// Placed 0.05 above the funds text; its text sits 0.1 further in z.
		baloon.transform.position = new Vector3(_Funds.transform.position.x, _Funds.transform.position.y+0.05f, baloon.transform.position.z);
		
		baloonText = Instantiate(_betingAmntDisplayText) as GUIText;
		baloonText.transform.position = new Vector3(_Funds.transform.position.x, _Funds.transform.position.y+0.05f, baloon.transform.position.z+0.1f);
		baloonText.material.color = Color.black;
		baloonText.text = "+" + 200;
	}
}
