using UnityEngine;

public class ShopScr : GUIItemsManager {
	
	/// <summary>
	/// The chip pack buttons, with the product id and the funds of each (parallel arrays).
	/// </summary>
	public GameObject [] _packButtons;
	public string [] _packIds;
	public int [] _packFunds;
	
	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// Matched by name: the copy's children keep the prefab's names.
			for(int i=0; i<_packButtons.Length; i++)
			{
				if(_packButtons[i] != null && _packButtons[i].name == item.name)
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, _packIds[i], onPackPurchased);
					return;
				}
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
				
				// Destroys the "Bg(Clone)" backdrop that MainMenuScr creates before loading this
				// screen.
				if(GameObject.Find("Bg(Clone)") != null)
				{
					Destroy(GameObject.Find("Bg(Clone)"));
				}
			}
		}
	}
	
	/// <summary>
	/// Adds the pack's funds when the purchase succeeded ("true").
	/// </summary>
	public void onPackPurchased(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if(receivedStatus != "true")
		{
			return;
		}
		for(int i=0; i<_packIds.Length; i++)
		{
			if(_packIds[i] == requestedId)
			{
				DataHandler.setFunds(DataHandler.getFunds()+_packFunds[i]);
				Camera.main.GetComponent<AchievementsHandler>().setAchievements();
				return;
			}
		}
		Debug.Log("ShopScr: unknown pack " + requestedId);
	}
}
