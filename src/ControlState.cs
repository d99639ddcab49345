/*
 * Defines seven named states, covering waiting for touches, moving, zooming and rotating.
 */
using UnityEngine;

public enum ControlState {
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
};
