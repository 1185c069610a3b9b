/*
 * Plays sound effects as one-shots on the main camera's AudioSource or on the AudioSource of the
 * object named "Sound", but only while the PlayerPrefs string "Sound" equals "SoundOn". Each play
 * method first assigns the clip to the source, then passes that same clip to PlayOneShot. Muting
 * is separate: it sets volume on the camera and on three named objects, regardless of the
 * preference. Every call relies on those objects existing and carrying an AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip _ButtonPlaySound;
    public AudioClip _ButtonCollectCoinSound ;
    public AudioClip _ButtonBuyMore;
    public AudioClip _ButtonClearSound;
    public AudioClip _ButtonBuyMoreSound;
    public AudioClip _ButtonSound;
    public AudioClip _ChipPlacedSound;
    public AudioClip _OnDiceRoll;
    public AudioClip _winChipMove;
    public AudioClip _LoseChipMove;
    public AudioClip _MaxWinSound;
    public AudioClip _MaxLoseSound;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Selects a clip by button name. "ButtonRoll" plays nothing here, and any unlisted name falls
    /// back to _ButtonSound.
    /// </summary>
    public void playSoundOnClick(string Buttonname)
    {
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
            if (Buttonname != "ButtonRoll")
            {
                if (Buttonname == "ButtonBuyMore")
                {
                    Camera.main.transform.audio.clip = _ButtonBuyMoreSound;
                }
                else if (Buttonname == "ButtonClear")
                {
                    Camera.main.transform.audio.clip = _ButtonClearSound;
                }
                else if (Buttonname == "ButtonPlay")
                {
                    Camera.main.transform.audio.clip = _ButtonPlaySound;
                }
                else if (Buttonname == "ButtonBonusCollectNow")
                {
                    Camera.main.transform.audio.clip = _ButtonCollectCoinSound;
                }
                else
                {
                    Camera.main.transform.audio.clip = _ButtonSound;
                }
                // The clip is also left set on the source, so a later Play on the camera source
                // would use it.
                Camera.main.transform.audio.PlayOneShot(Camera.main.transform.audio.clip);
            }
        }
    }

    public void playSoundOnChipPlaced()
    {
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
            Camera.main.transform.audio.clip = _ChipPlacedSound;
            Camera.main.transform.audio.PlayOneShot(Camera.main.transform.audio.clip);
        }
    }

    public void playSoundOnChipReturning()
    {
    }

    /// <summary>
    /// Uses the "Sound" object rather than the camera, looking it up by name on every access.
    /// </summary>
    public void playSoundOnChipWinMove()
    {
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
            GameObject.Find("Sound").transform.audio.clip = _winChipMove;
            GameObject.Find("Sound").transform.audio.PlayOneShot(GameObject.Find("Sound").transform.audio.clip);
        }
    }

    public void playSoundOnChipLoseMove()
    {
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
            Camera.main.transform.audio.clip = _LoseChipMove;
            Camera.main.transform.audio.PlayOneShot(Camera.main.transform.audio.clip);
        }
    }

    public void playSoundOnDiceRoll()
    { 
        
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
                Camera.main.transform.audio.clip = _OnDiceRoll;
                Camera.main.transform.audio.PlayOneShot(Camera.main.transform.audio.clip);
        }
    }

    /// <summary>
    /// Silences all four sources but leaves the "Sound" preference unchanged, so play methods still
    /// call PlayOneShot at zero volume.
    /// </summary>
    public void muteTheSound()
    {
        GameObject.Find("Sound").transform.audio.volume = 0f;
        GameObject.Find("SoundMainMenu").transform.audio.volume = 0f;
        GameObject.Find("SoundGamePlay").transform.audio.volume = 0f;
        Camera.main.transform.audio.volume = 0f;
    }

    /// <summary>
    /// Restores full volume of 1 rather than any earlier level.
    /// </summary>
    public void unMuteTheSound()
    {
        GameObject.Find("Sound").transform.audio.volume = 1f ;
        GameObject.Find("SoundMainMenu").transform.audio.volume = 1f;
        GameObject.Find("SoundGamePlay").transform.audio.volume = 1f;
        Camera.main.transform.audio.volume = 1f;
    }

    /// <summary>
    /// Win and loss sounds go through the "Sound" object, like the winning chip move.
    /// </summary>
    public void playSoundOnMaxWin() 
    {
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
            GameObject.Find("Sound").transform.audio.clip = _MaxWinSound;
            GameObject.Find("Sound").transform.audio.PlayOneShot(GameObject.Find("Sound").transform.audio.clip);
        }
    }

    public void playSoundOnMaxLoss()
    {
        if (PlayerPrefs.GetString("Sound") == "SoundOn")
        {
            GameObject.Find("Sound").transform.audio.clip = _MaxLoseSound;
            GameObject.Find("Sound").transform.audio.PlayOneShot(GameObject.Find("Sound").transform.audio.clip);
        }
    }
}
