/*
 * Serializable enum of five start animation values, starting with none.
 */
using UnityEngine;
[System.Serializable]
public enum StartAnimation{
	none,
	move_from_right,
	move_from_left,
	move_from_top,
	move_from_bottom
}
