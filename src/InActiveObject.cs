using UnityEngine;

/// <summary>
/// The counterpart of a hidden object in the second picture of a SpotTheDiff level: a tap on it
/// while activated and in play collects the difference.
/// </summary>
[System.Serializable]
public class InActiveObject : MonoBehaviour
{
	public int place_index;
	bool activated = false;

	public void Activate (bool value) { activated = value; }

	public void OnMouseDown ()
	{
		Camera.main.gameObject.SendMessage("ReceiveClickedObject", gameObject);
	}

	public void On_MouseUp ()
	{
		TriggeredAction action = ((GameManager)Camera.main.gameObject.GetComponent(typeof(GameManager))).GetTriggeredAction();
		if (activated && (action == TriggeredAction.None || action == TriggeredAction.Hint_Activated))
			((ObjectsInitializer)FindObjectOfType(typeof(ObjectsInitializer))).InActiveObjectCollected(place_index);
	}
}
