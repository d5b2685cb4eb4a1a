using UnityEngine;

[System.Serializable]
public class Animation_ChangeSpeed : MonoBehaviour {

	public float newSpeed;

	public void Start () {
	
		// Runs once, so it only touches states present at Start.
		foreach (AnimationState state in GetComponent<Animation>()) 
		{
			state.speed = newSpeed;
		}
		
		// Remove this script, we don't need it anymore
		Destroy(this);
	}

	// endof Start -----------------------------------------------------------------------

}
