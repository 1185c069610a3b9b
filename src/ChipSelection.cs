/*
 * Turns mouse input into bets on a table with four alternative layouts, chosen by the
 * "StackBtnCount" preference. Pressing a "Chip" clones it and drags the clone; a ray cast downward
 * from the clone finds the betting area beneath, stores its label in DataHandler and flags that
 * area's ColliderScript for highlighting. Releasing over an area moves the chip's value from the
 * funds into that area's amounts and the layout's total bet, while releasing elsewhere slides the
 * clone back to its source and destroys it. Clicking an "OddChip" instead adds one odds unit per
 * click for up to five clicks, and the sixth click refunds them all.
 */
using UnityEngine;
using System.Collections;

public class ChipSelection : MonoBehaviour {
	
	Ray mRay;
	RaycastHit mHit;
	Ray mChipRay;
	RaycastHit mChipHit;
	/// <summary>
	/// True from the first held frame with a clone until release, so the drop branch runs once per
	/// drag.
	/// </summary>
	bool mbIsChipDragged=false;
	/// <summary>
	/// Set on press of an accepted odd chip; the bet change itself waits for the release.
	/// </summary>
	bool mbIsOddChipPressed=false;
	GameObject mCurrentSellectedObject;
	/// <summary>
	/// The dragged clone, not the chip that was clicked; it stays set while it slides back.
	/// </summary>
	GameObject chipSelected;
	GameObject oddChipSelected;
	public GameObject _OddBetBg;
	public GUIText _OddBetText;
	GameObject baloon;
	GUIText baloonText;
	int miChipAmount;
	int miBetAmount;
	
	/// <summary>
	/// Position of the clicked source chip, the target of the return slide.
	/// </summary>
	Vector3 chipSelectedInitialPosition;
	bool mbIsChipReturning=false;
	
	public GameObject _betingAmntDisplay;
	public GUIText _betingAmntDisplayText;
	
	public Texture[] _HighLightTexture;
	public GameObject _CollidersParent;
	
	GameObject ObjectForRender;
	
	/// <summary>
	/// One list of area transforms per layout, filled in Start and scanned while dragging to set or
	/// clear each area's hover flag.
	/// </summary>
	public System.Collections.ArrayList[] _Colliders = new System.Collections.ArrayList[4];
	
	float mfX,mfY;
	
	ScreenManager scrMngr;
	
	bool mbIsSufficientFund=false;
	
	public GameObject[] _chipParents,_ParentColliders;
	
	GamePlay gamePlayObj;
	int miMouseClickCount=0;
	Chip chipObj;
	// Use this for initialization
	void Start ()
	{
		for (int i=0; i<4; i++) {
			_Colliders[i]=new System.Collections.ArrayList();
		}
		scrMngr=GameObject.Find ("ScreenManager").GetComponent<ScreenManager>();
		// Every child of each of the four collider parents is added to all four lists, so each
		// list holds every layout's areas; the activeSelf check while dragging keeps inactive
		// layouts' areas from being flagged.
		for (int j=0; j<4; j++) {
			for (int i=0; i<_ParentColliders[j].transform.GetChildCount(); i++) {
				for (int k=0; k<4; k++) {
					_Colliders[k].Add(_ParentColliders[j].transform.GetChild(i));
				}
			}
		}
		mfX=Screen.width/1024f;
		mfY=Screen.height/768f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		gamePlayObj=GameObject.Find ("GameManager").GetComponent<GamePlay>();
		ChipSelectionMethod();
		
		// The return slide runs alongside input handling each frame until the clone reaches its
		// start.
		if (mbIsChipReturning==true) {
			MoveTheChipTowardsTheInitialPosition();
		}
	}
	/// <summary>
	/// Activates only the chip parent and collider parent whose index equals "StackBtnCount"; a
	/// value outside 0 to 3 leaves all four inactive.
	/// </summary>
	public  void setMode()
	{
		for (int i=0; i<4; i++) {
			if(PlayerPrefs.GetInt("StackBtnCount")==i)
			{
				_chipParents[i].SetActive(true);
				_ParentColliders[i].SetActive(true);
			}
			else{
				_chipParents[i].SetActive(false);
				_ParentColliders[i].SetActive(false);
			}
		}
	}
	void ChipSelectionMethod()
	{
		if (Input.GetMouseButton(0)) {
			// The raycast and selection happen only on the frame the button goes down; the drag
			// code below runs on every frame it is held.
			if (Input.GetMouseButtonDown(0)) {
				
				mRay=Camera.main.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(mRay,out mHit, Mathf.Infinity)) {
					mCurrentSellectedObject=mHit.collider.gameObject;
					
					// Odd chips are accepted only when GamePlay's _isPoinOn entry for the current
					// layout is true; normal chips skip this check.
					if(gamePlayObj._isPoinOn[PlayerPrefs.GetInt("StackBtnCount")]==true)
					{
					if(mCurrentSellectedObject.tag=="OddChip")
					{
						
						
						// The funds must cover one odds unit, except on the sixth click, which
						// gives the odds back.
						if(DataHandler.getFunds()>=mCurrentSellectedObject.GetComponent<Chip>()._oddBetAmount || mCurrentSellectedObject.GetComponent<Chip>()._mouseClickCount==5)
						{
							oddChipSelected=mCurrentSellectedObject;
							mbIsOddChipPressed=true;
						}
						else{
							// Only this path sets "Status" before showing the insufficient-funds
							// screen.
							PlayerPrefs.SetString("Status","GamePlay");
							scrMngr.LoadScreen("InsufficientFundScr");
						}
					}
					}
					// mbIsSufficientFund is set from the funds check and cleared after use, so it
					// only covers this press; for example funds of 7 against a chip of 10 load the
					// insufficient-funds screen and make no clone.
					if (mCurrentSellectedObject.tag=="Chip") {
						if (DataHandler.getFunds()>=mCurrentSellectedObject.GetComponent<Chip>()._chipValue) {
							mbIsSufficientFund=true;
						}
						if (mbIsSufficientFund==true) {
							chipSelectedInitialPosition=mCurrentSellectedObject.transform.position;
							chipSelected=mCurrentSellectedObject;
							// The original chip stays in place and the clone is what moves and
							// gets placed.
							chipSelected=Instantiate(chipSelected,Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-16)),chipSelected.transform.rotation) as GameObject;
							chipSelected.transform.parent=_chipParents[PlayerPrefs.GetInt("StackBtnCount")].transform;
							chipSelected.tag="ChipPlaced";
							// With its collider off, the clone is not struck by its own downward
							// ray or by later clicks.
							chipSelected.collider.enabled=false;
							mbIsSufficientFund=false;
						}
						else
						{
							scrMngr.LoadScreen("InsufficientFundScr");
						}
						
					}
				}
			}
			if (chipSelected!=null) {
				// The clone follows the cursor, drawn 80 pixels above it.
				chipSelected.transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y+80,15.8f));
				// Starts just under the clone and points straight down to find the area below.
				mChipRay=new Ray(new Vector3(chipSelected.transform.position.x,chipSelected.transform.position.y-.1f,chipSelected.transform.position.z),-(Vector3.up));
				Debug.DrawRay(chipSelected.transform.position,-Vector3.up);
				if(Physics.Raycast(mChipRay,out mChipHit, Mathf.Infinity)){
					if (mChipHit.collider.tag=="Colliders") {
						
						// Left and right twins share one label, and any unlisted area name becomes
						// "BetOn " plus that name.
						if (mChipHit.collider.name=="5 to 1 Any Seven 5 to1") {
							DataHandler._betOnSelectedObject="BetOn Any Seven";
						}
						else if(mChipHit.collider.name=="8 to 1 _L" || mChipHit.collider.name=="8 to 1 _R"){
							DataHandler._betOnSelectedObject="BetOn 8 To 1";
						}
						else if(mChipHit.collider.name=="8 to 1 any crap 8 to1"){
							DataHandler._betOnSelectedObject="BetOn Any Craps";
						}
						else if(mChipHit.collider.name=="10 t10 1_L" || mChipHit.collider.name=="10 t10 1_R"){
							DataHandler._betOnSelectedObject="BetOn 10 To 1";
						}
						else if(mChipHit.collider.name=="15to1_L" || mChipHit.collider.name=="15to1_R"){
							DataHandler._betOnSelectedObject="BetOn 15 To 1";
						}
						else if(mChipHit.collider.name=="30to1_L" || mChipHit.collider.name=="30to1_R"){
							DataHandler._betOnSelectedObject="BetOn 30 To 1";
						}
						else if(mChipHit.collider.name=="Don't Come BAr"){
							DataHandler._betOnSelectedObject="BetOn Don't Come Bar";
						}
						else if(mChipHit.collider.name=="Don't Pass Bar001"){
							DataHandler._betOnSelectedObject="BetOn Don't Pass Bar";
						}
						else{
							DataHandler._betOnSelectedObject="BetOn "+mChipHit.collider.name;
						}
						}
					else{
						DataHandler._betOnSelectedObject=string.Empty;
					}
					// ColliderScript clears its flag after one frame, so this loop must set it
					// again on every frame of the drag.
					foreach(Transform tr in _Colliders[PlayerPrefs.GetInt("StackBtnCount")])
					{
						if(tr.gameObject.activeSelf==true && mChipHit.transform.name==tr.name)
						{
							tr.GetComponent<ColliderScript>()._isRayColliding=true;
						}
						else
						{
							tr.GetComponent<ColliderScript>()._isRayColliding=false;
						}
					}
					}
				mbIsChipDragged=true;
				}
			}
		// Odd-chip release is checked first; the else-if keeps one release from also running the
		// drag drop.
		if (Input.GetMouseButtonUp(0) && mbIsOddChipPressed) 
		{
			chipObj=oddChipSelected.GetComponent<Chip>();
			chipObj._mouseClickCount++;
			// With _oddBetAmount 10, clicks one to five raise the total to 10, 20, 30, 40, 50; the
			// sixth returns the 50 to funds and the layout total and removes the labels.
			if(chipObj._mouseClickCount==6)
			{
				DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")]-=chipObj._totalOddBetAmnt;
				DataHandler.setFunds(DataHandler.getFunds()+(chipObj._totalOddBetAmnt));
				chipObj._totalOddBetAmnt=0;
				
				
				
				chipObj._mouseClickCount=0;
				Destroy(chipObj._chipOddBetBg);
				Destroy(chipObj._chipOddBetText.gameObject);
				mbIsOddChipPressed=false;
				oddChipSelected=null;
				
				
			}
			else{
				
				// Only the first click creates the background, just in front of the chip, and a
				// GUIText placed at the viewport point matching it; later clicks reuse them.
				if(chipObj._mouseClickCount==1){
					chipObj._chipOddBetBg=Instantiate(_OddBetBg,new Vector3(oddChipSelected.transform.position.x,oddChipSelected.transform.position.y,oddChipSelected.transform.position.z-0.2f),_OddBetBg.transform.rotation) as GameObject;
					chipObj._chipOddBetText=Instantiate(_OddBetText) as GUIText;
					chipObj._chipOddBetText.transform.position=Camera.main.WorldToViewportPoint(new Vector3(chipObj._chipOddBetBg.transform.position.x-0.1f,chipObj._chipOddBetBg.transform.position.y,chipObj._chipOddBetBg.transform.position.z));
					chipObj._chipOddBetText.material.color=Color.black;
				}
				chipObj._chipOddBetText.text=chipObj._mouseClickCount+"X";
				// The total is recomputed from the click count, while only one unit is debited per
				// click, so funds and total stay in step: three clicks of 10 give 30 and cost 30.
				chipObj._totalOddBetAmnt=chipObj._mouseClickCount*chipObj._oddBetAmount;
				DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")]+=chipObj._oddBetAmount;
				DataHandler.setFunds(DataHandler.getFunds()-chipObj._oddBetAmount);
				print ("odd amnt "+chipObj._totalOddBetAmnt);
				mbIsOddChipPressed=false;
				oddChipSelected=null;
			}
		}
		else if (Input.GetMouseButtonUp(0) && mbIsChipDragged==true) {
			chipSelected.transform.collider.enabled=false;
			miChipAmount=chipSelected.GetComponent<Chip>()._chipValue;
			// mChipHit holds the last hit from the drag frames.
			if (mChipHit.transform!=null && mChipHit.transform.tag=="Colliders") {
				ObjectForRender=mChipHit.transform.gameObject;
				// The chip goes to the area's _tempChipList, and its value is added to both
				// _betingAmount and _tempBetingAmnt; the balloon shows the latter.
				mChipHit.transform.gameObject.GetComponent<ColliderScript>()._tempChipList.Add(chipSelected);
				mChipHit.transform.gameObject.GetComponent<ColliderScript>()._betingAmount+=miChipAmount;
				mChipHit.transform.gameObject.GetComponent<ColliderScript>()._tempBetingAmnt+=miChipAmount;
				DataHandler._totalBet[PlayerPrefs.GetInt("StackBtnCount")]+=miChipAmount;
				mChipHit.transform.gameObject.GetComponent<ColliderScript>()._BetIsOn=true;
				
				BettingAmountDisplayBallon(mChipHit.transform.gameObject.GetComponent<ColliderScript>()._tempBetingAmnt);
				// Must follow the balloon call, which reads the clone's position.
				chipSelected=null;
				GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnChipPlaced();
			}
			else {
				mbIsChipReturning=true;
				
			}
			// Funds drop only on a drop onto an area; a chip of 25 on funds of 100 leaves 75.
			if (mChipHit.transform!=null && mChipHit.transform.tag=="Colliders") {
				DataHandler.setFunds(DataHandler.getFunds()-miChipAmount);
			}
			mbIsChipDragged=false;
		}		
	}
	/// <summary>
	/// Creates a balloon and its number at the dropped chip; GUIText positions are viewport
	/// coordinates, hence WorldToViewportPoint.
	/// </summary>
	void BettingAmountDisplayBallon(int n)
	{
		baloon=Instantiate(_betingAmntDisplay,new Vector3(chipSelected.transform.position.x,0.3f,chipSelected.transform.position.z+0.2f),_betingAmntDisplay.transform.rotation) as GameObject;
		baloon.transform.position=Camera.main.WorldToViewportPoint(new Vector3(chipSelected.transform.position.x,16,chipSelected.transform.position.z+0.1f));
		
		baloonText=Instantiate(_betingAmntDisplayText,new Vector3(chipSelected.transform.position.x,0.3f,chipSelected.transform.position.z),Quaternion.identity) as GUIText;
		baloonText.transform.position=Camera.main.WorldToViewportPoint(new Vector3(chipSelected.transform.position.x,chipSelected.transform.position.y,chipSelected.transform.position.z+0.1f));
		baloonText.material.color=Color.black;
		baloonText.text=string.Empty+n;
		
		
	}
	
	/// <summary>
	/// After one second hides the renderer of the last area a chip was dropped on.
	/// </summary>
	IEnumerator ChangeColliderColor()
	{
		yield return new WaitForSeconds(1);
		if (ObjectForRender!=null) {
			ObjectForRender.transform.renderer.enabled=false;
		}
	}
	void MoveTheChipTowardsTheInitialPosition()
	{
		// Moves 20 world units per second; MoveTowards never overshoots, so the equality test
		// below is reached and the clone is destroyed.
		chipSelected.transform.position=Vector3.MoveTowards(chipSelected.transform.position,chipSelectedInitialPosition,Time.deltaTime*20);
		
		if (chipSelected.transform.position==chipSelectedInitialPosition) {
			Destroy(chipSelected);
			chipSelected=null;
			mbIsChipReturning=false;
		}
	}
}
