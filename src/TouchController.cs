/*
 * Declares an axis selector and the states of a touch-input state machine, from first touch
 * through moving, zooming or rotating to no fingers.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public enum ConstraintAxis
{
		X = 0,
		Y = 1,
		Z = 2
}


[Serializable]
public enum ControlState
{
		WaitingForFirstTouch = 0,
		WaitingForSecondTouch = 1,
		MovingCharacter = 2,
		WaitingForMovement = 3,
		ZoomingCamera = 4,
		RotatingCamera = 5,
		WaitingForNoFingers = 6
}
