/*
 * Internal serializable enum of four states, starting with Disabled.
 */
using UnityEngine;

[System.Serializable]
enum ActivatingHintState{
	Disabled,
	Awake,	
	Idle,
	Hide
}
