using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the screens. It has no Start or Update of its own: the screens call Init from their
/// Start, and a derived private Update would hide a base one anyway.
/// </summary>
public class GUIItemsManager : MonoBehaviour {
	
	// The entry lasts 0.2 s; the screens ignore taps until it ends (Settled).
	private const float ENTRY_DURATION = 0.2f;
	
	// The normal look of a tab button, and its look while active.
	private static readonly Color TAB_NORMAL_COLOR = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	private static readonly Color TAB_ACTIVE_COLOR = new Color(0.8f, 0.8f, 0.8f, 0.5f);
	
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Enter;
	
	public ScreenManager _screenManager;
	
	// The screen's items in child order (setButtonActive), the tab buttons in the order
	// registered (setTabButtonActive), and the helper object running the entry delay.
	private List<GUIItem> mItems = new List<GUIItem>();
	private List<GUIItem> mTabButtons = new List<GUIItem>();
	private GameObject mEntryObj;
	
	/// <summary>
	/// Finds the ScreenManager, ties the child GUIItems to this screen and enters it.
	/// </summary>
	public void Init()
	{
		_screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
		
		mItems.Clear();
		mTabButtons.Clear();
		// GetChild also returns inactive children, so hidden buttons are tied and indexed too.
		for(int i=0; i<transform.GetChildCount(); i++)
		{
			GUIItem item = transform.GetChild(i).GetComponent<GUIItem>();
			if(item != null)
			{
				item._itemsManager = this;
				item._takesTaps = true;
				mItems.Add(item);
			}
		}
		
		meState = eGUI_ITEMS_MANAGER_STATE.Enter;
		
		mEntryObj = new GameObject();
		mEntryObj.name = "ScreenEnter " + name;
		
		CDelayTime delay = mEntryObj.AddComponent<CDelayTime>();
		delay.actionWithDuration(ENTRY_DURATION);
		
		CCallFunc func = mEntryObj.AddComponent<CCallFunc>();
		func.actionWithCallBack(onEntryFinished);
		
		CSequence seq = mEntryObj.AddComponent<CSequence>();
		seq.actionWithActions(new CAction[] { delay, func });
		
		seq.runAction();
	}
	
	/// <summary>
	/// Called when the entry delay ends: the screen is settled unless it has begun to exit.
	/// </summary>
	public void onEntryFinished()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Enter)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		}
		if(mEntryObj != null)
		{
			Destroy(mEntryObj);
			mEntryObj = null;
		}
	}
	
	/// <summary>
	/// Called by a GUIItem of this screen when it is tapped.
	/// </summary>
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	
	/// <summary>
	/// Adds the item of that name to the tab buttons.
	/// </summary>
	public void setAsTabButton(string name)
	{
		foreach(GUIItem item in mItems)
		{
			if(item.name == name)
			{
				mTabButtons.Add(item);
				return;
			}
		}
		Debug.Log("GUIItemsManager: no item named " + name);
	}
	
	/// <summary>
	/// Lets the index-th item take taps or not.
	/// </summary>
	public void setButtonActive(int index, bool active)
	{
		mItems[index]._takesTaps = active;
	}
	
	/// <summary>
	/// Shows the index-th tab button in its active or normal look.
	/// </summary>
	public void setTabButtonActive(int index, bool active)
	{
		mTabButtons[index].GetComponent<GUITexture>().color = active ? TAB_ACTIVE_COLOR : TAB_NORMAL_COLOR;
	}
}
