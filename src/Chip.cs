using UnityEngine;

// CHIPS SCRIPT
// this script will be attached to all chips
public class Chip : MonoBehaviour {
	private float mfAlfa = 1;
	public int _mouseClickCount = 0;
	public int _oddBetAmount = 0;
	public int _totalOddBetAmnt = 0;
	public GameObject _chipOddBetBg;
	public GUIText _chipOddBetText;
	public bool _isMoveOnLose = false; // when move on lose
	public bool _isMoveOnWin = false; 
	private bool isMoveStartOnWin =false;//flag to check is move winning chip from center towards bets chip
	private bool isMoveEndOnWin =false;//flag to check is chip win move untill disappear.
	private GameObject goWinChip;
	public GameObject _betingAmntDisplay;
	public GUIText _betingAmntDisplayText;
	private GameObject baloon;
	private GUIText baloonText;
	public bool isLost = false;
	private float mfWinChipAlfa;
	private Vector3 chipInitialPosition;

	
	public bool _isClear = false;
	
	// Use this for initialization
	void Start () {
		// getting the initial positions of all the chips
		if (transform.name == "Chip1(Clone)")
			chipInitialPosition = GameObject.Find("Chip1").transform.position;
		else if (transform.name == "Chip5(Clone)")
			chipInitialPosition = GameObject.Find("Chip5").transform.position;
		else if (transform.name == "Chip10(Clone)")
			chipInitialPosition = GameObject.Find("Chip10").transform.position;
		else if (transform.name == "Chip50(Clone)")
			chipInitialPosition = GameObject.Find("Chip50").transform.position;
		else if (transform.name == "Chip100(Clone)")
			chipInitialPosition = GameObject.Find("Chip100").transform.position;
		
		// The saved stack index selects entries in _oddAmnt and _chipsTex, so both arrays need an
		// entry for every index that can be stored.
		_oddBetAmount = _oddAmnt[PlayerPrefs.GetInt("StackBtnCount")];
		_chipValue = _oddAmnt[PlayerPrefs.GetInt("StackBtnCount")];
	}
	
	//this function will set the chips texture according to their corresponding amounts
	public  void setChipsTexture()
	{
		renderer.material.mainTexture = _chipsTex[PlayerPrefs.GetInt("StackBtnCount")];
		_oddBetAmount = _oddAmnt[PlayerPrefs.GetInt("StackBtnCount")];
		_chipValue = _oddAmnt[PlayerPrefs.GetInt("StackBtnCount")];
	}
	
	/// <summary>
	/// Counts frames of the lose move so its sound plays only on the first frame.
	/// </summary>
	int miCount = 0;
	
	// Update is called once per frame
	void Update () {
		// Each flag drives one per-frame animation until that animation clears it or destroys the
		// chip.
		if(_isMoveOnLose)
		MoveChipOnLose();
		if(isMoveStartOnWin)
		MoveChipToDest1OnWin();
		if(isMoveEndOnWin)
		MoveChipToEndDestOnWin();
		if(isLost)
		BettingAmountDisplayBallonOnLose();
	
		if(_isClear)
			MoveTheChipTowardsTheInitialPositionOnClear();
	}
	
	// this function display the balloon to show the chips value 
	public void BettingAmountDisplayBallonOnWin()
	{
		baloon = Instantiate(_betingAmntDisplay, new Vector3(transform.position.x, 0.3f, transform.position.z+0.2f), _betingAmntDisplay.transform.rotation) as GameObject;
		// Balloon objects are GUI elements placed in viewport space from 0 to 1, so the position
		// given to Instantiate is replaced by the converted world position.
		baloon.transform.position = Camera.main.WorldToViewportPoint(new Vector3(transform.position.x, 16, transform.position.z+0.1f));
		
		baloonText = Instantiate(_betingAmntDisplayText, new Vector3(transform.position.x, 0.3f, transform.position.z), Quaternion.identity) as GUIText;
		baloonText.transform.position = Camera.main.WorldToViewportPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z+0.1f));
		
		baloonText.material.color = Color.black;
		baloonText.text = "+" + _oddBetAmount;

	}
	
	public void BettingAmountDisplayBallonOnLose()
	{
		baloon = Instantiate(_betingAmntDisplay, new Vector3(transform.position.x, 0.3f, transform.position.z), _betingAmntDisplay.transform.rotation) as GameObject;
		baloon.transform.position = Camera.main.WorldToViewportPoint(new Vector3(transform.position.x, 16, transform.position.z+0.1f));
		
		baloonText = Instantiate(_betingAmntDisplayText, new Vector3(transform.position.x, 0.3f, transform.position.z), Quaternion.identity) as GUIText;
		baloonText.transform.position = Camera.main.WorldToViewportPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z+0.1f));
		
		baloonText.material.color = Color.black;
		baloonText.text = "-" + _oddBetAmount;
		// Cleared here so the lose balloon is created once, even though Update checks the flag
		// every frame.
		isLost = false;
	}
	
	
	/***************************************************************************
		Chip Logic on win and lose
	****************************************************************************/
	// this function we call when win, this will instantiate another chip in the center of roulette and then move towards the bets chip 
	public void onWin()
	{
		GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnChipWinMove();
		// The copy starts at x 0, z 5, fully transparent, with its Chip script disabled so it runs
		// none of this script's animations.
		goWinChip = Instantiate(gameObject, new Vector3(0, transform.position.y, 5), transform.rotation) as GameObject;
		goWinChip.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0);
		goWinChip.GetComponent<Chip>().enabled = false;
		isMoveStartOnWin = true;
	}
	// this function called to move the chip on lose, chip moves backword and also fades
	public void MoveChipOnLose()
	{
		miCount++;
		if(miCount == 1)
		{
			GameObject.Find("GameManager").GetComponent<SoundManager>().playSoundOnChipLoseMove();
		}
		// Alpha falls 0.025 per frame, reaching zero after 40 frames, about 0.67 seconds at 60
		// fps.
		mfAlfa -= 0.025f;
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, mfAlfa);
		// Lerp covers a fraction of the remaining distance each frame, so the chip slows as it
		// nears its target and never quite reaches it; within 0.01 of it, the chip is gone.
		transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, 5*Screen.height/768f), Time.deltaTime * 2);
			if(transform.position.z >= 5*Screen.height/768f-0.01f){
				_isMoveOnLose = false;
			Destroy(gameObject);}
	}
	// called to move chip from center to the betting chip 
	public void MoveChipToDest1OnWin()
	{
		mfWinChipAlfa -= 0.025f;
		goWinChip.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b,mfAlfa);
		// MoveTowards advances 5 units per second and can land exactly on the target, which ends
		// this phase.
		goWinChip.transform.position = Vector3.MoveTowards(goWinChip.transform.position, transform.position, Time.deltaTime * 5);
		if( goWinChip.transform.position == transform.position)
		{
			BettingAmountDisplayBallonOnWin();
			isMoveStartOnWin = false;
			isMoveEndOnWin = true;
			// Full alpha for the copy before the end phase fades it.
			mfWinChipAlfa = 1;
			
		}
	}
	// this function will move the win chip and also original chip towards the wallet and than destoy both these chips
	public void MoveChipToEndDestOnWin()
	{
		mfAlfa -= 0.025f;
		mfWinChipAlfa -= 0.025f;
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, mfAlfa);
		goWinChip.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, mfWinChipAlfa);
		// Wallet position scaled like the table; at 1024x768 it is x 3.5, z 1.5.
		Vector3 dest = new Vector3(3.5f*Screen.width/1024f, transform.position.y, 1.5f*Screen.height/768f);
		goWinChip.transform.position = Vector3.Lerp(goWinChip.transform.position, dest, Time.deltaTime * 3);
		transform.position = Vector3.Lerp(transform.position, dest, Time.deltaTime * 3);
			// Both chips are destroyed together only once both sit exactly on the wallet position.
			if(goWinChip.transform.position == dest && transform.position == dest)
			{
				isMoveEndOnWin = false;
				Destroy(goWinChip);
				Destroy(gameObject);
			}
	}
	// called when user click on clear, this function will move back the chip towards their initial positions
	
	private void MoveTheChipTowardsTheInitialPositionOnClear()
	{
		// On clear the chip eases back to the stack position found in Start.
		transform.position = Vector3.Lerp(transform.position, chipInitialPosition, Time.deltaTime * 5);
		if (transform.position == chipInitialPosition)
			Destroy(gameObject);
	}
	
	public int[] _oddAmnt;
	public Texture[] _chipsTex;
	public int _chipValue;
}
