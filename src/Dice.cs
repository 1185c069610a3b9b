/*
 * Throws one die when _IsRoll is set and, once its rigidbody comes to rest, reads which face is up
 * and stores it in DataHandler in Dice1's slot or, for any other name, Dice2's.
 */
using UnityEngine;

public class Dice : MonoBehaviour {
	
	public GUIText _DiceOutComeText;//showing the over all outcomes
	int miDiceOutCome=0;
    public bool _IsRoll;           // is rolling roll if it is true.
   
	Vector3 initialPos;
	GuiHandler guiHandler;
	public bool _IsSleeping=false;
	bool mbIsFaceRead=true;
    // Use this for initialization
    void Start () 
    {
		rigidbody.isKinematic=true;
		initialPos=transform.position;
		guiHandler=GameObject.Find("GameManager").GetComponent<GuiHandler>();
    }
	
    // Update is called once per frame
    void Update () 
    {
		if (_IsRoll==true) {
			rigidbody.isKinematic=false;
			transform.position=initialPos;
			// A leftward speed from 20 to 25 scaled by screen width over 1024, so a 2048-wide
			// screen doubles it.
			rigidbody.velocity=new Vector3(-Random.Range(20,26),0,0)*Screen.width/1024;
			rigidbody.AddTorque(Vector3.right*5);
			_IsRoll=false;
			mbIsFaceRead=false;
		}
		// Reads the face once, after the body sleeps away from its start position, so a die still
		// parked at the start is not read.
		if (rigidbody.IsSleeping() && mbIsFaceRead==false && transform.position!=initialPos) {
			diceFace();
		}
		
    }
	public void setInitailposition(){
		rigidbody.isKinematic=true;
		transform.position=initialPos;
	}
	/// <summary>
	/// Takes the local axis most aligned with world up and its sign; with transform.up pointing up,
	/// top is 1 and the result is 5.
	/// </summary>
	void diceFace(){
		Vector3 up=Vector3.up;
		float right=Vector3.Dot(transform.right,up);
		float forward=Vector3.Dot(transform.forward,up);
		float top=Vector3.Dot(transform.up,up);
		
		float _Rightdot=Mathf.Abs(right);
		float _Updot=Mathf.Abs(top);
		float _forwarddot=Mathf.Abs(forward);
		
		
		if (_Rightdot>_Updot) 
		{
			if(_Rightdot>_forwarddot)
			{
				if(right>0)
				{
					miDiceOutCome=4;
				}
				else{
					miDiceOutCome=3;
				}
			}
			else{
				if(forward>0)
				{
					miDiceOutCome=1;
				}
				else{
					miDiceOutCome=6;
				}
			}
		}
		else if (_Updot>_forwarddot) {
			if(top>0)
			{
				miDiceOutCome=5;
			}
			else{
				miDiceOutCome=2;
			}
		}
		else {
			if(forward>0)
			{
				miDiceOutCome=1;
			}
			else{
				miDiceOutCome=6;
			}
		}
		
		if (name=="Dice1") {
			DataHandler._Dice1OutCome=miDiceOutCome;
		}
		else{
			DataHandler._Dice2OutCome=miDiceOutCome;
		}
		mbIsFaceRead=true;
		_IsSleeping=true;
		// Clears GamePlay's flag once this die's face is stored.
		GameObject.Find("GameManager").GetComponent<GamePlay>().flag=false;
	}
	
	
	/// <summary>
	/// When Dice1 hits Dice2 they are pushed apart along z in opposite directions.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		
		if (transform.name=="Dice1" && collision.transform.name=="Dice2") {
			rigidbody.AddForce(new Vector3(0,0,15.1f));
			collision.rigidbody.AddForce(new Vector3(0,0,-15.1f));
		}
	}
}
