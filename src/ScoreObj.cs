/*
 * Moves a GUITexture or GUIText object from its start scale and colour to _EndPos, _EndScale and
 * _EndColor over _duration, then destroys it. Start runs beginEntryAnimation at once, while
 * beginAnimationWithCallBack first rescales x for the screen aspect ratio and schedules the same
 * method after _InitialStartDelay. beginEntryAnimation builds move, scale and tint actions on a
 * separate GameObject held in mAnimObj, wraps move and scale in the ease chosen by _actionType,
 * and chains beginAnimationFinished after them. stopAllActions destroys that object, so each phase
 * discards the previous one.
 */
using UnityEngine;

public enum EaseActionType
{
    EaseNone,
    EaseNormal,
    EaseCubic,
    EaseExponential,
    EaseElastic,
}

public class ScoreObj : MonoBehaviour {

    
    
    void Start()
    {
        // Starts straight away, so the initial delay and the screen-ratio rescale in
        // beginAnimationWithCallBack are not applied here; the fade colours are.
        if (_FadeOut)
        {
            _StartColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
            _EndColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }
        beginEntryAnimation();
    }

    /// <summary>
    /// beginAnimationWithCallBack rescales this in place, so each call applies the multiplier to
    /// the already adjusted value.
    /// </summary>
    public Vector3 _EndPos = new Vector3(0, 0, 0);	
    
    public Vector2 _StartScale = new Vector2(1, 1); 
    public Vector2 _EndScale = new Vector2(1, 1);
    
    /// <summary>
    /// When true, both Start and beginAnimationWithCallBack replace the colours with opaque grey
    /// fading to transparent black.
    /// </summary>
    public bool _FadeOut = true;

    /// <summary>
    /// Both defaults are equal, so without _FadeOut the tint holds one half-alpha grey throughout.
    /// </summary>
    protected Color _StartColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    protected Color _EndColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	
    /// <summary>
    /// Only beginAnimationWithCallBack waits for this; Start skips it.
    /// </summary>
    public float _InitialStartDelay = 1.0f;	
    public float _duration = 1.0f;

    /// <summary>
    /// Only governs visibility during the delay; beginEntryAnimation enables the components
    /// regardless.
    /// </summary>
    public bool _VisibleOnStart = true;
    public bool _alignCenterAccordingToScreen = true;
    public bool _maintainBaseSize = true;

    /// <summary>
    /// EaseNone skips tweening entirely; EaseNormal and any other value use the CEaseNone wrapper.
    /// </summary>
    public EaseActionType _actionType = EaseActionType.EaseNormal;
    /// <summary>
    /// Passed only to the cubic, exponential and elastic wrappers.
    /// </summary>
    public EaseType _easeType;
   

    GameObject mAnimObj;
	

    float mfCurrentResolution;
    /// <summary>
    /// Reference aspect ratio of 4:3 that positions and widths are authored against.
    /// </summary>
    float mfDefaultResolution = 4.0f / 3.0f;
    float mfResMultiplier = 1.0f;
	
    #region Transition
    public void beginAnimationWithCallBack()
    {
        // The float cast avoids integer division; at 1920x1080 the ratio is about 1.778, so the
        // multiplier is 1.333 / 1.778 = 0.75.
        mfCurrentResolution = (float)Screen.width / Screen.height;
        mfResMultiplier = mfDefaultResolution / mfCurrentResolution;
        //rescale according to current device resolution

        if (_alignCenterAccordingToScreen)
        {
            // Scales x about the screen centre: with multiplier 0.75, x = 0.9 becomes 0.4, then
            // 0.3, then 0.8.
            _EndPos.x -= 0.5f;
            _EndPos.x *= mfResMultiplier;
            _EndPos.x += 0.5f;
        }
        else
        {
            // Scales about the left edge instead, so 0.9 becomes 0.675.
            _EndPos.x *= mfResMultiplier;
        }
        if (_maintainBaseSize)
        {
            _StartScale.x *= mfResMultiplier;
            _EndScale.x *= mfResMultiplier;
        }

        // Discards any earlier anim object before mAnimObj is reassigned below.
        stopAllActions();

        if (_FadeOut)
        {
            _StartColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
            _EndColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }
        GUITexture aGuiTexture = GetComponent<GUITexture>();
        if(aGuiTexture != null)
        {
            if (_VisibleOnStart)
            {
                aGuiTexture.enabled = true;
            }
            else
            {
                aGuiTexture.enabled = false;
            }
        }   
                
        GUIText aGuiText = GetComponent<GUIText>();
        if (aGuiText != null)
        {
            if (_VisibleOnStart)
            {
                aGuiText.enabled = true;
            }
            else
            {
                aGuiText.enabled = false;
            }
        }
        
		// Start scale is applied now so it shows during the delay; z is kept.
		gameObject.transform.localScale = new Vector3(_StartScale.x, _StartScale.y, gameObject.transform.localScale.z);

		mAnimObj = new GameObject();
		mAnimObj.name = "BeginAnim Delay";
		
		CDelayTime delay = mAnimObj.AddComponent<CDelayTime>();
		delay.actionWithDuration(_InitialStartDelay);
		
		CCallFunc func = mAnimObj.AddComponent<CCallFunc>();
		func.actionWithCallBack(beginEntryAnimation);
		
		CSequence seq = mAnimObj.AddComponent<CSequence>();
		// The sequence holds the delay then the callback, all on one object so stopAllActions can
		// discard it as a unit.
		seq.actionWithActions(new CAction[] { delay, func});
		
		seq.runAction();
	}
	
	public void beginEntryAnimation(){
		// Destroys the delay object, whose callback may be what invoked this method.
		stopAllActions();
        GUITexture aGuiTexture = GetComponent<GUITexture>();
        if (aGuiTexture != null)
        {
            aGuiTexture.enabled = true;
            aGuiTexture.color = _StartColor;
        }

        GUIText aGuiText = GetComponent<GUIText>();
        if (aGuiText != null)
        {
            aGuiText.enabled = true;
            // GUIText is tinted through its material colour rather than a colour property.
            aGuiText.material.color = _StartColor;
        }
		if (_actionType != EaseActionType.EaseNone)
		{
			mAnimObj = new GameObject();
			mAnimObj.name = "BeginAnimation " + gameObject.name;
			
			CMoveTo moveTo = mAnimObj.AddComponent<CMoveTo>();
			moveTo.actionWith(gameObject, _EndPos, _duration);
			
			CAction easeAction;
			switch (_actionType) 
			{
			case EaseActionType.EaseNormal:
				CEaseNone easeNone = mAnimObj.AddComponent<CEaseNone>();
				easeNone.actionWithAction(moveTo);
				easeAction = easeNone;
				break;
			case EaseActionType.EaseCubic:
				CEaseCubic easeCubicIn = mAnimObj.AddComponent<CEaseCubic>();
				easeCubicIn.actionWithAction(moveTo, _easeType);
				easeAction = easeCubicIn;
				break;
				
			case EaseActionType.EaseExponential:
				CEaseExponential easeExpoIn = mAnimObj.AddComponent<CEaseExponential>();
				easeExpoIn.actionWithAction(moveTo, _easeType);
				easeAction = easeExpoIn;
				break;
				
			case EaseActionType.EaseElastic:
				CEaseElastic easeElasticIn = mAnimObj.AddComponent<CEaseElastic>();
				easeElasticIn.actionWithAction(moveTo, _easeType);
				easeAction = easeElasticIn;
				break;
			default:
				CEaseNone easeNoneDefault = mAnimObj.AddComponent<CEaseNone>();
				easeNoneDefault.actionWithAction(moveTo);
				easeAction = easeNoneDefault;
				break;
			}

			// Scale tweens over the same _duration as the move so both finish together.
			CScaleTo scale = mAnimObj.AddComponent<CScaleTo>();
			scale.actionWith(gameObject, new Vector2(_EndScale.x, _EndScale.y), _duration);
			
			CAction easeScaleAction;
			switch (_actionType) 
			{
			case EaseActionType.EaseNormal:
				CEaseNone easeNone = mAnimObj.AddComponent<CEaseNone>();
				easeNone.actionWithAction(scale);
				easeScaleAction = easeNone;
				break;
			case EaseActionType.EaseCubic:
				CEaseCubic easeCubicIn = mAnimObj.AddComponent<CEaseCubic>();
				easeCubicIn.actionWithAction(scale, _easeType);
				easeScaleAction = easeCubicIn;
				break;
				
			case EaseActionType.EaseExponential:
				CEaseExponential easeExpoIn = mAnimObj.AddComponent<CEaseExponential>();
				easeExpoIn.actionWithAction(scale, _easeType);
				easeScaleAction = easeExpoIn;
				break;
				
			case EaseActionType.EaseElastic:
				CEaseElastic easeElasticIn = mAnimObj.AddComponent<CEaseElastic>();
				easeElasticIn.actionWithAction(scale, _easeType);
				easeScaleAction = easeElasticIn;
				break;
			default:
				CEaseNone easeNoneDefault = mAnimObj.AddComponent<CEaseNone>();
				easeNoneDefault.actionWithAction(scale);
				easeScaleAction = easeNoneDefault;
				break;
			}

            CAction tintAction;
            // The tint goes to the GUITexture if present, otherwise to the GUIText material.
            if (GetComponent<GUITexture>() != null)
            {
                CChangeColorGUITexture tint = mAnimObj.AddComponent<CChangeColorGUITexture>();
                tint.actionWith(GetComponent<GUITexture>(), _EndColor, _duration);
                tintAction = tint;
            }
            else
            {
                CChangeColorMat tint = mAnimObj.AddComponent<CChangeColorMat>();
                tint.actionWith(GetComponent<GUIText>().material, _EndColor, _duration);
                tintAction = tint;
            }

			// The spawn groups move, scale and tint; the sequence runs that group and then the
			// finish callback.
			CSpawnAction spawn = mAnimObj.AddComponent<CSpawnAction>();
			spawn.actionWithActions(new CAction[] { easeAction, easeScaleAction, tintAction});
			
			CCallFunc func = mAnimObj.AddComponent<CCallFunc>();
			func.actionWithCallBack(beginAnimationFinished);
			
			CSequence seq = mAnimObj.AddComponent<CSequence>();
			seq.actionWithActions(new CAction[] { spawn, func});
			
			seq.runAction();
		}
		else
		{
            // Without easing, the end state is applied immediately and the object is destroyed in
            // this same call.
            gameObject.transform.position = _EndPos;
			gameObject.transform.localScale = new Vector3(_EndScale.x, _EndScale.y, gameObject.transform.localScale.z);

            if (aGuiTexture != null)
            {
                aGuiTexture.color = _EndColor;
            }
            if (aGuiText != null)
            {
                aGuiText.material.color = _EndColor;
            }
			
			beginAnimationFinished();
		}
        
	}
	
	public void beginAnimationFinished(){
		// Clears the anim object first, because destroying the label would not remove it.
		stopAllActions();
		GameObject.Destroy(gameObject);
	}
	
	public void stopAllActions()
	{
        // Destroys the anim object; the label itself stays until beginAnimationFinished.
        if (mAnimObj != null)
        {
            GameObject.Destroy(mAnimObj);
            mAnimObj = null;
        }
	}
	#endregion
}
