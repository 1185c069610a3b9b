using UnityEngine;

/// <summary>
/// Stores screen scale against 1024x768.
/// </summary>
public class DiceManager : MonoBehaviour {
	
	float mfXratio,mfYratio;
	// Use this for initialization
	void Start () {
		mfXratio=Screen.width/1024f;
		mfYratio=Screen.height/768f;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
		
	}
}
