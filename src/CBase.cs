using System;
using UnityEngine;

#region Action State
public enum ActionState
{
    ActionNotRunning,               //before running an action for the first time
    ActionRun,						//while running action 
    ActionPause,					//while pausing an action
    ActionComplete					//after an action has completed
}	
#endregion

#region ease type enum
/// <summary>
/// Direction passed to the cubic, exponential and elastic ease actions.
/// </summary>
public enum EaseType
{
	EaseIn,
	EaseOut,
	EaseInOut
}	
#endregion	

/// <summary>
/// Curve names, separate from EaseType. Spring and clerp are neither in nor out.
/// </summary>
public enum _EaseType
{
	linear,
	easeInQuad,
	easeInCubic,
	easeInQuart,
	easeInQuint,
	easeInSine,
	easeInExpo,
	easeInCirc,
	easeInBounce,
	easeInBack,
	easeInElastic,
	easeOutQuad,
	easeOutCubic,
	easeOutQuart,
	easeOutQuint,
	easeOutSine,
	easeOutExpo,
	easeOutCirc,
	easeOutBounce,
	easeOutBack,
	easeOutElastic,
	easeInOutQuad,
	easeInOutCubic,
	easeInOutQuart,
	easeInOutQuint,
	easeInOutSine,
	easeInOutExpo,
	easeInOutCirc,
	easeInOutBounce,
	easeInOutBack,
	easeInOutElastic,
	spring,
	clerp,
}
