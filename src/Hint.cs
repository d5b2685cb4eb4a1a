using UnityEngine;
using System.Collections;

/// <summary>
/// Points out the first listed hidden object still to find (an activated one) for pointTime seconds,
/// then reloads for reloadTime seconds. It is ready at level start.
/// </summary>
[System.Serializable]
public class Hint : MonoBehaviour
{
	public GameObject pointer;
	public float reloadTime = 10;
	public float pointTime = 3;
	float reload_left = 0;

	public void Update ()
	{
		reload_left = Mathf.Max(0, reload_left - Time.deltaTime);
	}

	public bool IsReady () { return reload_left <= 0; }

	// The part of the reload still to go: 1 just after a hint, 0 when ready.
	public float Get_Amount_Filled () { return reload_left / reloadTime; }

	public void PointOut ()
	{
		ObjectsInitializer initializer = (ObjectsInitializer)FindObjectOfType(typeof(ObjectsInitializer));
		foreach (ActiveObject hidden_object in initializer.Hidden_objects)
		{
			if (hidden_object != null && hidden_object.IsActivated())
			{
				pointer.transform.position = hidden_object.transform.position;
				pointer.SetActive(true);
				break;
			}
		}
		reload_left = reloadTime;
		StartCoroutine(HidePointer());
	}

	IEnumerator HidePointer ()
	{
		yield return new WaitForSeconds(pointTime);
		pointer.SetActive(false);
		GameManager game_manager = (GameManager)FindObjectOfType(typeof(GameManager));
		if (game_manager.GetTriggeredAction() == TriggeredAction.Hint_Activated)
			game_manager.SetTriggeredAction(TriggeredAction.None);
	}
}
