using UnityEngine;

/// <summary>
/// Shows one screen at a time, a fresh copy of its prefab each time.
/// </summary>
public class ScreenManager : MonoBehaviour {
	
	// The screen prefabs (the first is shown at start), and the live copy of the shown one.
	public GameObject[] _screens;
	private GameObject mCurrentScreen;
	
	// Use this for initialization
	void Start () {
		if(_screens != null && _screens.Length > 0)
		{
			showScreen(_screens[0]);
		}
	}
	
	/// <summary>
	/// Exits and removes the shown screen, then shows a fresh copy of the prefab of that name.
	/// </summary>
	public void LoadScreen(string screenName)
	{
		GameObject prefab = null;
		foreach(GameObject screen in _screens)
		{
			if(screen != null && screen.name == screenName)
			{
				prefab = screen;
				break;
			}
		}
		if(prefab == null)
		{
			Debug.Log("ScreenManager: no screen named " + screenName);
			return;
		}
		
		if(mCurrentScreen != null)
		{
			GUIItemsManager manager = mCurrentScreen.GetComponent<GUIItemsManager>();
			if(manager != null)
			{
				manager.meState = eGUI_ITEMS_MANAGER_STATE.ExitComplete;
			}
			Destroy(mCurrentScreen);
			mCurrentScreen = null;
		}
		
		showScreen(prefab);
	}
	
	/// <summary>
	/// Makes a copy of the prefab live; its Start then runs.
	/// </summary>
	private void showScreen(GameObject prefab)
	{
		mCurrentScreen = Instantiate(prefab) as GameObject;
		if(!mCurrentScreen.activeSelf)
		{
			mCurrentScreen.SetActive(true);
		}
	}
}
