using UnityEngine;

/// <summary>
/// Draws a debug Clear button each GUI pass that removes all placed chips.
/// </summary>
public class GuiHandler : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        
        if( GUI.Button(new Rect(0f,0f,50f,50f),"Clear"))
        {
            // Looks up "GameManager" by name on every click, so that object must exist with a
            // GamePlay component.
            GameObject.Find("GameManager").GetComponent<GamePlay>().ClearChips();
        }
    }
}
