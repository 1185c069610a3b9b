/*
 * Shows the insufficient-funds screen, hides one of two backgrounds by the saved "Status", and
 * shows or hides banner ads by the remove-ads flag; buttons go to the shop or back to the screen
 * that "Status" names.
 */
using UnityEngine;

public class InsufficientFundsScr : GUIItemsManager {
	
	public GameObject [] _Bg;
	// Use this for initialization
	void Start () {
		Init ();
		
		if(PlayerPrefs.GetString("Status")=="GamePlay")
		{
			_Bg[0].SetActive(false);
		}
		else
		{
			_Bg[1].SetActive(false);
		}
		
		if(DataHandler.getRemoveAddButtonStatus()==1)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,"",null);
		}
		else
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,"",null);
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "ButtonBuyMore")
			{
				_screenManager.LoadScreen("ShopScr");
			}
			if(item.name == "ButtonBack")
			{
				if(PlayerPrefs.GetString("Status")=="GamePlay")
				{
					_screenManager.LoadScreen("GamePlayScr");
				}
				else
				{
					_screenManager.LoadScreen("MainMenuScr");
				}
			}
			
			// Removes the scaled background copy that the main menu instantiates before loading
			// this screen, after any settled selection.
			if(GameObject.Find("Bg(Clone)") != null)
			{
				Destroy(GameObject.Find("Bg(Clone)"));
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
