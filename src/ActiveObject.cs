using UnityEngine;
using System.Collections;

/// <summary>
/// A hidden object. Once chosen and activated, a tap on it while the game is in play finds it: it is
/// reported to the GameManager, then moves to its target and hides.
/// </summary>
[System.Serializable]
public class ActiveObject : MonoBehaviour
{
	public int place_index;
	bool chosen = false;
	bool activated = false;
	Vector3 target;

	public bool IsChosen () { return chosen; }

	public bool IsActivated () { return activated; }

	public void Choose (Vector3 target_position)
	{
		chosen = true;
		target = target_position;
	}

	public void Activate (bool value) { activated = value; }

	public void OnMouseDown ()
	{
		Camera.main.gameObject.SendMessage("ReceiveClickedObject", gameObject);
	}

	// Sent by CameraZoom when the tap ends.
	public void On_MouseUp ()
	{
		GameManager game_manager = (GameManager)Camera.main.gameObject.GetComponent(typeof(GameManager));
		TriggeredAction action = game_manager.GetTriggeredAction();
		if (activated && (action == TriggeredAction.None || action == TriggeredAction.Hint_Activated))
		{
			game_manager.ObjectFound(this);
			StartCoroutine(MoveToTarget());
		}
	}

	IEnumerator MoveToTarget ()
	{
		Vector3 start = transform.position;
		for (float time = 0; time < 0.5f; time += Time.deltaTime)
		{
			transform.position = start + (target - start) * (time / 0.5f);
			yield return null;
		}
		transform.position = target;
		gameObject.SetActive(false);
	}
}
