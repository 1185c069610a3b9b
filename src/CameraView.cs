/*
 * Fits the camera and the scene objects to the screen size, using 1024x768 as the reference
 * resolution. Scale and position are multiplied by Screen.width/1024 or Screen.height/768. No
 * object's y position is ever changed.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {
	public GameObject[] _Bg;
	
	void Start ()
	{
		Application.targetFrameRate = 60;
		// An orthographic size of half the height in hundreds of pixels gives 100 pixels per world
		// unit. For example, a 768-pixel-high screen gives 3.84.
		Camera.main.orthographicSize = Screen.height / 200f;
		for(int i=0;i<_Bg.Length;i++)
		{
			// Dice and chips use the width factor on every axis, so they keep their proportions.
			// At 2048 pixels wide, both their scale and their x and z positions double.
			if(_Bg[i].name == "Dice1" || _Bg[i].name == "Dice2" || _Bg[i].tag == "Chip")
			{
				_Bg[i].transform.localScale = new Vector3(_Bg[i].transform.localScale.x * Screen.width/1024f , _Bg[i].transform.localScale.y *Screen.width/1024f , _Bg[i].transform.localScale.z*Screen.width/1024f);
				_Bg[i].transform.position = new Vector3(_Bg[i].transform.position.x*Screen.width/1024f , _Bg[i].transform.position.y ,  _Bg[i].transform.position.z*Screen.width/1024f);
			}
			else if(_Bg[i].name == "PointObject")
			{
				// PointObject keeps a uniform width-based scale, but its z position follows the
				// screen height.
				_Bg[i].transform.localScale = new Vector3(_Bg[i].transform.localScale.x * Screen.width/1024f , _Bg[i].transform.localScale.y *Screen.width/1024f , _Bg[i].transform.localScale.z*Screen.width/1024f);
				_Bg[i].transform.position = new Vector3(_Bg[i].transform.position.x*Screen.width/1024f , _Bg[i].transform.position.y ,  _Bg[i].transform.position.z*Screen.height/768f);
			}
			else
			{
				// Any other object is stretched on its own: x follows the width and z follows the
				// height, while y scale is left unchanged.
				_Bg[i].transform.localScale = new Vector3(_Bg[i].transform.localScale.x * Screen.width/1024f , _Bg[i].transform.localScale.y , _Bg[i].transform.localScale.z*Screen.height/768f);
				_Bg[i].transform.position = new Vector3(_Bg[i].transform.position.x*Screen.width/1024f , _Bg[i].transform.position.y ,  _Bg[i].transform.position.z*Screen.height/768f);
			}
		}
	}
}
