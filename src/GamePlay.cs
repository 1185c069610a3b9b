/*
 * Settles a craps table after each roll for one of four stacks, chosen by the PlayerPrefs key
 * StackBtnCount, which indexes every per-stack array here. Start gathers each stack's bet areas as
 * child transforms. setPlceBetColliderAndDontPlaceBetCollider then picks out the six place and six
 * don't-place areas for the current stack. Update waits until both Dice objects report sleeping,
 * and GamePlayFunction then pays or takes each bet through ColliderScript.OnWinBet or OnLoseBet,
 * moves come chips, tracks the point in _isPoinOn and _pointValues, and clears the dice flags so
 * each roll is settled once. Update then retags and shows or hides the areas that depend on
 * whether a point is on.
 */
using UnityEngine;
using System.Collections;


public class GamePlay : MonoBehaviour {
	
	/// <summary>
	/// Marker that ChangePointObjectPosition moves along x only. _PointGameObjectTexture[1] is
	/// shown while a point is on and [0] when it is off.
	/// </summary>
	public	GameObject 		_PointGameObject;
	public	Texture[] 		_PointGameObjectTexture;
	/// <summary>
	/// Last point number set on a come-out roll; the point-made check compares against
	/// _pointValues, not this field.
	/// </summary>
	public	int 			_point;
	/// <summary>
	/// One parent per stack, four in all. Start and setPlceBetColliderAndDontPlaceBetCollider read
	/// only their direct children, so every named bet area must sit directly under its parent.
	/// </summary>
	public	GameObject [] 	_CollidersParent;
	/// <summary>
	/// Box number of the last roll that moved come chips, one of 4, 5, 6, 8, 9 or 10.
	/// </summary>
	public	int			 	_placeBetNoforComeAndDontCome;

	private	int								count;
	/// <summary>
	/// Per stack, true while a point is on. It is set on a come-out box number and cleared when the
	/// point is made or a 7 rolls.
	/// </summary>
	public	bool[]							_isPoinOn= new bool[4];
	public	bool							flag;
	/// <summary>
	/// Per-stack lists of the child Transforms of _CollidersParent, filled in Start; every
	/// settlement loop finds its bet by matching names in these lists.
	/// </summary>
	public	ArrayList[]						_colliders =new ArrayList[4];
	/// <summary>
	/// Place areas in the order 4, 5, 6, 8, 9, 10; GamePlayFunction and its index-to-number mapping
	/// rely on this order.
	/// </summary>
	public	GameObject[]					_PlaceBetColliders = new GameObject[6]; 
	/// <summary>
	/// Don't-place areas Blank1 to Blank6, stored in child order rather than name order, so the
	/// hierarchy order decides which number each index stands for.
	/// </summary>
	public	GameObject[]					_DontPlaceBetColliders = new GameObject[6]; 
	/// <summary>
	/// Point number per stack, as last stored by ChangePointObjectPosition; it holds -1 after a
	/// point ends.
	/// </summary>
	public	int[]							_pointValues = new int[4]; 
	// Use this for initialization


void Start () {	
		// The lists are created first because new ArrayList[4] holds only null entries.
		for(int i=0;i<4;i++)
		{
			_colliders[i] = new ArrayList();
		}
		// Assumes _CollidersParent has at least four entries; a shorter array throws here.
		for (int j = 0; j < 4; j++) {
			for (int i = 0; i < _CollidersParent[j].transform.GetChildCount(); i++) {
				_colliders[j].Add(_CollidersParent[j].transform.GetChild(i));
			}
		}
	}
	
	/// <summary>
	/// Rebuilds both box arrays for the stack in StackBtnCount. Update, GamePlayFunction and
	/// ChangePointObjectPosition index these arrays without checks, so it must run for the current
	/// stack before a roll settles. A missing child name makes FindChild return null, and
	/// .gameObject then throws.
	/// </summary>
	public void setPlceBetColliderAndDontPlaceBetCollider()
	{
		int count = 0;
		int StackCount=PlayerPrefs.GetInt("StackBtnCount");
		_PlaceBetColliders[count++] = _CollidersParent[StackCount].transform.FindChild("4").gameObject;
		_PlaceBetColliders[count++] = _CollidersParent[StackCount].transform.FindChild("5").gameObject;
		_PlaceBetColliders[count++] = _CollidersParent[StackCount].transform.FindChild("Six").gameObject;
		_PlaceBetColliders[count++] = _CollidersParent[StackCount].transform.FindChild("8").gameObject;
		_PlaceBetColliders[count++] = _CollidersParent[StackCount].transform.FindChild("Nine").gameObject;
		_PlaceBetColliders[count++] = _CollidersParent[StackCount].transform.FindChild("10").gameObject;
		// count restarts so the don't-place areas also fill from index 0. Each Blank name must
		// appear once, since a seventh match would pass index 5 and throw.
		count = 0;
		for (int i = 0; i < _CollidersParent[StackCount].transform.GetChildCount(); i++) {
			GameObject obj=_CollidersParent[StackCount].transform.GetChild(i).gameObject;
			if(obj.name=="Blank1"||obj.name=="Blank2"||obj.name=="Blank3"||obj.name=="Blank4"||obj.name=="Blank5"||obj.name=="Blank6")
				_DontPlaceBetColliders[count++] =obj ;
		}
	}
	/// <summary>
	/// Runs every frame but acts only when both dice are sleeping. GamePlayFunction clears those
	/// flags, so this block runs once per roll.
	/// </summary>
	void Update () {
		if (GameObject.Find ("Dice1").GetComponent <Dice>()._IsSleeping  && GameObject.Find ("Dice2").GetComponent <Dice>()._IsSleeping) {	
			GamePlayFunction();
			// Reads _isPoinOn after settlement, so the layout follows the state the roll just
			// produced; a come-out 6, for example, shows the box areas at once.
			if(_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")])
			{
				// With a point on, the Come and Don't Come areas take the Colliders tag, the line
				// areas drop to Untagged, and all twelve box areas are shown.
				foreach(Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")])
				{
					if(t1.name=="Come"||t1.name=="Don't Come BAr")
					{
						t1.tag="Colliders";
					}							
					if(t1.name=="Pass Line"||t1.name=="Don't Pass Bar"||t1.name=="Don't Pass Bar001")
					{
						// With a point on, line chips are made clickable and tagged OddChip. This
						// lets odds be placed and then paid through the odd-chip path in
						// settlement.
						foreach(GameObject  obj in t1.GetComponent<ColliderScript>()._chipList)
						{
							obj.collider.enabled=true;
							obj.tag="OddChip";
						}
						t1.tag="Untagged";
					}							
				}	
				for (int i = 0; i < _PlaceBetColliders.Length; i++) {
					_PlaceBetColliders[i].SetActive(true);
				}	
				for (int i = 0; i < _DontPlaceBetColliders.Length; i++) {
					_DontPlaceBetColliders[i].SetActive(true);
				}
			}
			else
			{
				// With no point the tags swap back: the line areas take Colliders, the come areas
				// lose it, and the box areas are hidden.
				foreach(Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")])
				{
					if(t1.name=="Come"||t1.name=="Don't Come BAr")
					{
						t1.tag="Untagged";
					}	
					if(t1.name=="Pass Line"||t1.name=="Don't Pass Bar"||t1.name=="Don't Pass Bar001")
					{
						t1.tag="Colliders";
					}	
				}	
				for (int i = 0; i < _PlaceBetColliders.Length; i++) {
					_PlaceBetColliders[i].SetActive(false);
				}	
				for (int i = 0; i < _DontPlaceBetColliders.Length; i++) {
					_DontPlaceBetColliders[i].SetActive(false);
				}
			}
			flag=true;
		}
	}

	/// <summary>
	/// Settles every bet for the current stack from one roll, in fixed stages: line, place and
	/// don't-place, come, field, Big 6/8, any seven, any craps, the four one-roll bets, then
	/// hardways. The order matters, because place areas are paid before come chips move onto them,
	/// so moved chips wait for the next roll.
	/// </summary>
	void GamePlayFunction()
	{
		// Come-out roll: 7 or 11 pays Pass at 1 to 1 and takes Don't Pass, 2, 3 or 12 does the
		// reverse, and any other total becomes the point.
		if (!_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")]) {
			if (DataHandler.getDiceOutCome() == 7 || DataHandler.getDiceOutCome() == 11) {
				foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
					if (t1.name == "Pass Line") {
						print("pass");
						t1.GetComponent<ColliderScript>().OnWinBet(1);
					}
					if (t1.name == "Don't Pass Bar" || t1.name == "Don't Pass Bar001") {
						t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
					}
				}
			} else if (DataHandler.getDiceOutCome() == 2 || DataHandler.getDiceOutCome() == 3 || DataHandler.getDiceOutCome() == 12) {
				foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
					if (t1.name == "Pass Line") {
						t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
					}
					if (t1.name == "Don't Pass Bar" || t1.name == "Don't Pass Bar001") {
						t1.GetComponent<ColliderScript>().OnWinBet(1);
					}
				}
		
			} else {
				// ChangePointObjectPosition reads _isPoinOn, so the flag is set first. That call
				// also records the point in _pointValues, which the point-made check below uses.
				_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")] = true;
				_point = DataHandler.getDiceOutCome ();
				ChangePointObjectPosition (_point);
			}

		} else if (_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")]) {
			// Point on: a 7 reverses the line bets and ends the point, and a roll equal to the
			// stored point pays Pass and ends it. Other totals leave the line bets standing.
			if (DataHandler.getDiceOutCome () == 7) {
				foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
					if (t1.name == "Pass Line") {
						t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
					}
					if (t1.name == "Don't Pass Bar" || t1.name == "Don't Pass Bar001") {
						t1.GetComponent<ColliderScript>().OnWinBet(1);
					}
				}
		
				// Clearing the flag before the call sends ChangePointObjectPosition to its off
				// branch, which parks the marker and stores -1.
				_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")] = false;
				ChangePointObjectPosition (-1);
			} else if (DataHandler.getDiceOutCome () == _pointValues[PlayerPrefs.GetInt("StackBtnCount")]) {
				foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
					if (t1.name == "Pass Line") {
						t1.GetComponent<ColliderScript>().OnWinBet(1);
					}
					if (t1.name == "Don't Pass Bar" || t1.name == "Don't Pass Bar001") {
						t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
					}
				}
				_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")] = false;
				ChangePointObjectPosition (-1);
			}
			// This stage and the come stage below run even when the point just ended on this roll,
			// because the branch was chosen from the flag as it stood on entry.
			if (DataHandler.getDiceOutCome () == 7) {
				// Only areas holding chips are settled, so empty boxes never reach OnLoseBet or
				// OnWinBet.
				foreach(GameObject g in _PlaceBetColliders)
				{
					if(g.GetComponent<ColliderScript>()._chipList.Count>0)
						g.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				foreach(GameObject g in _DontPlaceBetColliders)
				{
					if(g.GetComponent<ColliderScript>()._chipList.Count>0)
						g.gameObject.GetComponent<ColliderScript>().OnWinBet(1);
				}
			} else
			{
				// count maps each index to a number: i 0 to 2 give 4, 5 and 6, and i 3 to 5 give
				// 8, 9 and 10, skipping 7. For example, a roll of 9 matches i=4, which pays place
				// Nine 1 to 1 and takes don't-place index 4.
				int count=4;
				for(int i=0;i<6;i++)
				{
					if(i>=3)
						count=5;
					if(DataHandler.getDiceOutCome() == i+count)
					{
						if(_PlaceBetColliders[i].GetComponent<ColliderScript>()._chipList.Count>0)
							_PlaceBetColliders[i].GetComponent<ColliderScript>().OnWinBet(1);
						if(_DontPlaceBetColliders[i].GetComponent<ColliderScript>()._chipList.Count>0)
							_DontPlaceBetColliders[i].GetComponent<ColliderScript>().OnLoseBet();
					}					
				}
			}

			// Come stage: 7 or 11 pays Come and takes Don't Come, and 2, 3 or 12 does the reverse.
			if (DataHandler.getDiceOutCome () == 7 || DataHandler.getDiceOutCome () == 11) {
					foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {

						if (t1.name == "Come")
						{			
							t1.GetComponent<ColliderScript>().OnWinBet(1);
						}			

						if (t1.name == "Don't Come BAr") {

							t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
						}
					}
			} else if (DataHandler.getDiceOutCome () == 2 || DataHandler.getDiceOutCome () == 3 || DataHandler.getDiceOutCome () == 12) {
					foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
						if (t1.name == "Come") {			
							t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
						}
				
						if (t1.name == "Don't Come BAr") {
							t1.GetComponent<ColliderScript>().OnWinBet(1);
						}
					}

			} else {
				// On a box number, every chip on Come and Don't Come travels to the matching place
				// or don't-place box. The amount is added there and then zeroed at the source.
				// Only 4, 5, 6, 8, 9 and 10 reach this point, since 2, 3, 7, 11 and 12 were
				// settled above, so placeBox and dontPlaceBox are always set.
				_placeBetNoforComeAndDontCome = DataHandler.getDiceOutCome ();
				Vector3 placeBoxPosition	= Vector3.zero;
				Vector3 dontPlaceBoxPosition	= Vector3.zero;
				GameObject placeBox	= null;
				GameObject dontPlaceBox	= null;
				switch(_placeBetNoforComeAndDontCome) {
				case 4:
					placeBox	= _PlaceBetColliders[0];
					placeBoxPosition	= _PlaceBetColliders[0].transform.position;
					dontPlaceBox	= _DontPlaceBetColliders[0];
					dontPlaceBoxPosition	= _DontPlaceBetColliders[0].transform.position;
					break;
				case 5:
					placeBox	= _PlaceBetColliders[1];
					placeBoxPosition	= _PlaceBetColliders[1].transform.position;
					dontPlaceBox	= _DontPlaceBetColliders[1];
					dontPlaceBoxPosition	= _DontPlaceBetColliders[1].transform.position;
					break;
				case 6:
					placeBox	= _PlaceBetColliders[2];
					placeBoxPosition	= _PlaceBetColliders[2].transform.position;
					dontPlaceBox	= _DontPlaceBetColliders[2];
					dontPlaceBoxPosition	= _DontPlaceBetColliders[2].transform.position;
					break;
				case 8:
					placeBox	= _PlaceBetColliders[3];
					placeBoxPosition	= _PlaceBetColliders[3].transform.position;
					dontPlaceBox	= _DontPlaceBetColliders[3];
					dontPlaceBoxPosition	= _DontPlaceBetColliders[3].transform.position;
					break;
				case 9:
					placeBox	= _PlaceBetColliders[4];
					placeBoxPosition	= _PlaceBetColliders[4].transform.position;
					dontPlaceBox	= _DontPlaceBetColliders[4];
					dontPlaceBoxPosition	= _DontPlaceBetColliders[4].transform.position;
					break;
				case 10:
					placeBox	= _PlaceBetColliders[5];
					placeBoxPosition	= _PlaceBetColliders[5].transform.position;
					dontPlaceBox	= _DontPlaceBetColliders[5];
					dontPlaceBoxPosition	= _DontPlaceBetColliders[5].transform.position;
					break;
				}			
				// Moved chips become OddChip with their colliders on, so later settlement adds
				// their _totalOddBetAmnt. Come chips sit slightly up and toward -z from the place
				// box, while don't-come chips sit exactly on the don't-place box.
				foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {				
					if (t1.name == "Come") {
						foreach (GameObject  obj in t1.gameObject.GetComponent<ColliderScript>()._chipList) {
							obj.collider.enabled = true;
							obj.tag="OddChip";
							obj.transform.position = new Vector3(placeBoxPosition.x, placeBoxPosition.y + 0.05f, placeBoxPosition.z - 0.3f);
							placeBox.GetComponent<ColliderScript> ()._chipList.Add (obj);
						}
						// The amount is merged before the source is zeroed. For example, Come at
						// 10 moving onto a place box holding 5 leaves the box at 15 and Come at 0.
						placeBox.GetComponent<ColliderScript> ()._betingAmount += t1.gameObject.GetComponent<ColliderScript> ()._betingAmount;
						t1.gameObject.GetComponent<ColliderScript> ()._betingAmount = 0;
						// Clearing after the loop keeps the list unchanged while it is being
						// enumerated.
						t1.gameObject.GetComponent<ColliderScript> ()._chipList.Clear ();
					}
			
					if (t1.name == "Don't Come BAr") {
						foreach (GameObject  obj in t1.gameObject.GetComponent<ColliderScript>()._chipList) {
							obj.collider.enabled = true;
							obj.tag="OddChip";
							obj.transform.position = dontPlaceBoxPosition;
							dontPlaceBox.GetComponent<ColliderScript> ()._chipList.Add (obj);
						}
						dontPlaceBox.GetComponent<ColliderScript> ()._betingAmount += t1.gameObject.GetComponent<ColliderScript> ()._betingAmount;
						t1.gameObject.GetComponent<ColliderScript> ()._betingAmount = 0;
						t1.gameObject.GetComponent<ColliderScript> ()._chipList.Clear ();
					}
				}		
			}
		}
		// Field: 3, 4, 9, 10 and 11 pay 1 to 1, 2 pays 2 to 1, 12 pays 3 to 1, and 5, 6, 7 and 8
		// lose. This and the stages below settle on every roll, point or not.
		if (DataHandler.getDiceOutCome() == 3 || DataHandler.getDiceOutCome() == 4 || DataHandler.getDiceOutCome() == 9 ||DataHandler.getDiceOutCome() == 10 || DataHandler.getDiceOutCome() == 11) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Filed 2 3 4 9 10 11 12") {
					t1.GetComponent<ColliderScript>().OnWinBet(1);
				}
			}
		} else if (DataHandler.getDiceOutCome() == 2) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Filed 2 3 4 9 10 11 12") {
					t1.GetComponent<ColliderScript>().OnWinBet(2);
				}
			}
		} else if (DataHandler.getDiceOutCome() == 12) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Filed 2 3 4 9 10 11 12") {
					t1.GetComponent<ColliderScript>().OnWinBet(3);
				}
			}
		} else {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Filed 2 3 4 9 10 11 12") {
					Debug.Log (t1);
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
			}
		}

		// Big 6 and Big 8 each win on their own number and both lose on 7; other totals leave them
		// standing.
		if (DataHandler.getDiceOutCome() == 6) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Big6") {
					t1.GetComponent<ColliderScript>().OnWinBet(1);
				}
			}
		} else if (DataHandler.getDiceOutCome() == 8) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Big8") {
					t1.GetComponent<ColliderScript>().OnWinBet(1);
				}
			}
		} else if (DataHandler.getDiceOutCome() == 7) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "Big6" || t1.name == "Big8") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
			}
		}

		// Any seven wins 5 to 1 on 7 and loses on every other total.
		if (DataHandler.getDiceOutCome() == 7) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "5 to 1 Any Seven 5 to1") {
					t1.GetComponent<ColliderScript>().OnWinBet(5);
				}
			}
		} else {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "5 to 1 Any Seven 5 to1") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
			}
		}

		// Any craps wins 8 to 1 on 2, 3 or 12 and loses on any other total.
		if (DataHandler.getDiceOutCome() == 2 || DataHandler.getDiceOutCome() == 3|| DataHandler.getDiceOutCome() == 12) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "8 to 1 any crap 8 to1") {
					t1.GetComponent<ColliderScript>().OnWinBet(8);
				}
			}
		} else {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "8 to 1 any crap 8 to1") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
			}
		}



		// One-roll bets on 2, 3, 11 and 12: the matching area pays only if its _BetIsOn is set,
		// and clears that flag first; otherwise LossOneRoll takes all four. Any other total takes
		// all four without touching _BetIsOn.
		if (DataHandler.getDiceOutCome() == 2) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "30to1_L") {
					if (t1.GetComponent<ColliderScript>()._BetIsOn) {
						t1.gameObject.GetComponent<ColliderScript>()._BetIsOn = false;
						t1.GetComponent<ColliderScript>().OnWinBet(30);
					} else {
						// LossOneRoll walks this same list without changing it, so calling it
						// inside the loop keeps the enumeration valid.
						LossOneRoll();
					}
				}
			}
		} else if (DataHandler.getDiceOutCome() == 3) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "15to1_L") {
					if (t1.GetComponent<ColliderScript>()._BetIsOn) {
						t1.gameObject.GetComponent<ColliderScript>()._BetIsOn = false;
						t1.GetComponent<ColliderScript>().OnWinBet(15);
					} else {
						LossOneRoll();
					}
				}
			}
		} else if (DataHandler.getDiceOutCome() == 11) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "15to1_R") {
					if (t1.GetComponent<ColliderScript>()._BetIsOn) {
						t1.gameObject.GetComponent<ColliderScript>()._BetIsOn = false;
						t1.GetComponent<ColliderScript>().OnWinBet(15);
					} else {
						LossOneRoll();
					}
				}
			}
		} else if (DataHandler.getDiceOutCome() == 12) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "30to1_R") {
					if (t1.GetComponent<ColliderScript>()._BetIsOn) {
						t1.gameObject.GetComponent<ColliderScript>()._BetIsOn = false;
						t1.GetComponent<ColliderScript>().OnWinBet(30);
					} else {
						LossOneRoll();
					}
				}
			}
		} else {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "30to1_L") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				if (t1.name == "15to1_L") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				if (t1.name == "15to1_R") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				if (t1.name == "30to1_R") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
			}
		}

		// Hardways read each die, not the total: two 2s pay "8 to 1 _L", two 3s and two 4s pay the
		// two 10-to-1 areas, and two 5s pay "8 to 1 _R". A 7 takes all four, and any other roll,
		// such as an easy 4 from 1 and 3, leaves them standing.
		if (DataHandler._Dice1OutCome == 2 && DataHandler._Dice2OutCome == 2) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "8 to 1 _L") {
					t1.GetComponent<ColliderScript>().OnWinBet(8);
				}
			}
		} else if (DataHandler._Dice1OutCome == 3 && DataHandler._Dice2OutCome == 3) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "10 t10 1_L") {
					t1.GetComponent<ColliderScript>().OnWinBet(10);
				}
			}
		} else if (DataHandler._Dice1OutCome == 4 && DataHandler._Dice2OutCome == 4) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "10 t10 1_R") {
					t1.GetComponent<ColliderScript>().OnWinBet(10);
				}
			}
		} else if (DataHandler._Dice1OutCome == 5 && DataHandler._Dice2OutCome == 5) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "8 to 1 _R") {
					t1.GetComponent<ColliderScript>().OnWinBet(8);
				}
			}
		} else if (DataHandler.getDiceOutCome() == 7) {
			foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
				if (t1.name == "8 to 1 _L") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				if (t1.name == "10 t10 1_L") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				if (t1.name == "10 t10 1_R") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
				if (t1.name == "8 to 1 _R") {
					t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
				}
			}
		}
		// Clearing both sleep flags stops Update from settling this roll again on the next frame.
		GameObject.Find ("Dice1").GetComponent <Dice>()._IsSleeping=false ;
		GameObject.Find ("Dice2").GetComponent <Dice>()._IsSleeping=false ;
	}

	/// <summary>
	/// Takes a losing bet by summing the area's _betingAmount and the _totalOddBetAmnt of each
	/// OddChip. It destroys the chips and their odds label objects, adds the sum to
	/// DataHandler._losingAmount and removes it from the stack's _totalBet. An area with no chips
	/// is left unchanged even when _betingAmount is nonzero.
	/// </summary>
	void OnLoseBet(ColliderScript scr) {
		int bettingAmount = 0;
		if (scr._chipList.Count > 0) {
			foreach (GameObject  b in scr._chipList) {
				if (b.tag == "OddChip") {
					bettingAmount += b.GetComponent<Chip> ()._totalOddBetAmnt;
					if (b.GetComponent<Chip> ()._chipOddBetBg != null) {
						Destroy (b.GetComponent<Chip> ()._chipOddBetBg);
					}
					if (b.GetComponent<Chip> ()._chipOddBetText != null) {
						Destroy (b.GetComponent<Chip> ()._chipOddBetText.gameObject);
					}
				}
				Destroy (b);
			}
			bettingAmount += scr._betingAmount;
			print (bettingAmount);
			DataHandler._losingAmount += bettingAmount;
			scr._betingAmount = 0;
			scr._chipList.Clear ();
			DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")] -= bettingAmount;
		}
	}

	/// <summary>
	/// Pays a winning bet: funds grow by stake times (ratio + 1), so the stake returns with the
	/// win; for example, 10 at ratio 1 adds 20. Each OddChip adds three times its odds amount, so 5
	/// adds 15. The stake plus all odds amounts come off _totalBet.
	/// </summary>
	void OnWinBet(ColliderScript scr, int ratio) {
		int bettingAmount = 0;
		if (scr._chipList.Count > 0) {
			DataHandler.setFunds (DataHandler.getFunds () + scr._betingAmount * (ratio + 1));
			DataHandler._winigAmount += scr._betingAmount * (ratio + 1);
			bettingAmount += scr._betingAmount;
			Camera.main.GetComponent<AchievementsHandler>().setAchievements();
			for (int i=0; i<scr._chipList.Count; i++) {
				// _chipList is an ArrayList, so each entry is cast back to GameObject.
				GameObject b = scr._chipList [i] as GameObject;
				if (b.tag == "OddChip") {
					DataHandler._winigAmount += b.GetComponent<Chip> ()._totalOddBetAmnt * 3;
					DataHandler.setFunds(DataHandler.getFunds () + b.GetComponent<Chip> ()._totalOddBetAmnt*3);
					bettingAmount += b.GetComponent<Chip> ()._totalOddBetAmnt;
					if (b.GetComponent<Chip> ()._chipOddBetBg != null) {
						Destroy (b.GetComponent<Chip> ()._chipOddBetBg);
					}
					if (b.GetComponent<Chip> ()._chipOddBetText != null) {
						Destroy (b.GetComponent<Chip> ()._chipOddBetText.gameObject);
					}
					Camera.main.GetComponent<AchievementsHandler>().setAchievements();
				}
				Destroy (b);
			}
			scr._chipList.Clear ();
			scr._betingAmount = 0;
			DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")] -= bettingAmount;
		}
	}

	/// <summary>
	/// Moves the point marker in x only, keeping y and z, and always stores point in _pointValues
	/// for the current stack. With a point on, x comes from the don't-place area for that number,
	/// so those areas must already be assigned.
	/// </summary>
	public void ChangePointObjectPosition( int point) {
	
		// Texture 1 is set first and is replaced by texture 0 only in the off branch.
		_PointGameObject.renderer.material.mainTexture = _PointGameObjectTexture [1];
		if (_isPoinOn[PlayerPrefs.GetInt("StackBtnCount")]) {
			switch (point) {
			case 4:
				_PointGameObject.transform.position = new Vector3 (_DontPlaceBetColliders[0].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
				break;
			case 5:
				_PointGameObject.transform.position = new Vector3 (_DontPlaceBetColliders[1].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
				break;
			case 6:
				_PointGameObject.transform.position = new Vector3(_DontPlaceBetColliders[2].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
				break;
			case 8:
					_PointGameObject.transform.position = new Vector3(_DontPlaceBetColliders[3].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
					break;
			case 9:
				_PointGameObject.transform.position = new Vector3(_DontPlaceBetColliders[4].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
				break;
			case 10:
					_PointGameObject.transform.position = new Vector3(_DontPlaceBetColliders[5].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
					break;
			case -1:
				_PointGameObject.transform.position = new Vector3(_DontPlaceBetColliders[6].transform.position.x, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
				break;
			}
		} else {
			_PointGameObject.renderer.material.mainTexture = _PointGameObjectTexture [0];
			// The off position scales with screen width: x is -3.84 at 1024 pixels and -7.68 at
			// 2048.
			_PointGameObject.transform.position = new Vector3 (-3.84f * Screen.width/1024, _PointGameObject.transform.position.y, _PointGameObject.transform.position.z);
		}
		// GamePlayFunction compares later rolls with this value to detect the point being made;
		// the value is -1 after a point ends.
		_pointValues [PlayerPrefs.GetInt ("StackBtnCount")] = point;
	}

	/// <summary>
	/// Takes back pending amounts on every active area of the current stack. Each _tempBetingAmnt
	/// leaves _betingAmount and _totalBet and returns to funds, and temp chips tagged ChipPlaced
	/// get _isClear set. For example, a temp amount of 25 on an area holding 40 leaves 15 there and
	/// refunds 25.
	/// </summary>
	public void ClearChips() {
		foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
			if(t1.gameObject.activeSelf)
			{
				foreach (GameObject  obj in t1.gameObject.GetComponent<ColliderScript>()._tempChipList) {
					if(obj.tag=="ChipPlaced")
					{
						obj.GetComponent<Chip>()._isClear=true;
					}
				}
				t1.gameObject.GetComponent<ColliderScript> ()._tempChipList.Clear ();	
				t1.gameObject.GetComponent<ColliderScript> ()._betingAmount -= t1.gameObject.GetComponent<ColliderScript> ()._tempBetingAmnt;
				DataHandler.setFunds (DataHandler.getFunds() + t1.gameObject.GetComponent<ColliderScript> ()._tempBetingAmnt);
				DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")] -= t1.gameObject.GetComponent<ColliderScript> ()._tempBetingAmnt;
				t1.gameObject.GetComponent<ColliderScript> ()._tempBetingAmnt = 0;
				Camera.main.GetComponent<AchievementsHandler>().setAchievements();
			}
		}
	}
	/// <summary>
	/// Takes all four one-roll areas and resets their _BetIsOn, so a losing roll of 2, 3, 11 or 12
	/// settles every one of them at once.
	/// </summary>
	private void LossOneRoll() {
		foreach (Transform  t1 in _colliders[PlayerPrefs.GetInt("StackBtnCount")]) {
			 if (t1.name == "30to1_L") {
				t1.gameObject.GetComponent<ColliderScript>()._BetIsOn=false;
				t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
			}
			if (t1.name == "15to1_L") {
				t1.gameObject.GetComponent<ColliderScript>()._BetIsOn=false;
				t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
			}
			if (t1.name == "15to1_R") {
				t1.gameObject.GetComponent<ColliderScript>()._BetIsOn=false;
				t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
			}
			if (t1.name == "30to1_R") {
				t1.gameObject.GetComponent<ColliderScript>()._BetIsOn=false;
				t1.gameObject.GetComponent<ColliderScript>().OnLoseBet();
			}
		}
	}

}
