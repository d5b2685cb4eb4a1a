using UnityEngine;

/// <summary>
/// A level's lock. Once level_manager has set it up for a locked level (IsLockOfLevel false), a tap on
/// it sends function_name with int_argument to target.
/// </summary>
[System.Serializable]
public class Action_btn_argument_call : MonoBehaviour
{
	public GameObject target;
	public string function_name;
	public int int_argument;
	public bool IsLockOfLevel = true;

	public void OnMouseUp ()
	{
		if (!IsLockOfLevel) target.SendMessage(function_name, int_argument);
	}
}
