using UnityEngine;

/// <summary>
/// A button of a screen (a GUITexture on the same object). A release over it plays the click sound
/// and hands the item to its screen.
/// </summary>
public class GUIItem : MonoBehaviour {
	
	// The screen it belongs to (set by GUIItemsManager.Init), and whether it takes taps
	// (GUIItemsManager.setButtonActive).
	public GUIItemsManager _itemsManager;
	public bool _takesTaps = true;
	
	// Update is called once per frame
	void Update () {
		// Untied items (before their screen's Init) ignore taps.
		if(_itemsManager == null || !_takesTaps)
		{
			return;
		}
		if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnClick(name);
			_itemsManager.OnSelectedEvent(this);
		}
	}
}
