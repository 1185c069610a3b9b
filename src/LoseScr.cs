using UnityEngine;

public class LoseScr : GUIItemsManager {
	

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// OK always returns to play, whatever Status holds.
			if(item.name == "ButtonOk")
			{
				_screenManager.LoadScreen("GamePlayScr");
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
