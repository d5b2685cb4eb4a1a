/// <summary>
/// Closes a pre-start popup: Ok plays the Animator's "Disable" state when there is one, waits one
/// second, clears the GameManager's triggered action if a GameManager exists, then destroys the
/// popup.
/// </summary>
[System.Serializable]
public class PreStartPopup : UnityEngine.MonoBehaviour {
	public void Start () {
		
	}
	public System.Collections.IEnumerator Ok () {
		if (gameObject.GetComponent<UnityEngine.Animator>() != null) gameObject.GetComponent<UnityEngine.Animator>().SetBool("Disable", true);
		yield return new UnityEngine.WaitForSeconds(1);
		if (UnityEngine.GameObject.FindObjectOfType(typeof(GameManager)) != null) ((GameManager)UnityEngine.GameObject.FindObjectOfType(typeof(GameManager))).SetTriggeredAction(TriggeredAction.None);
		UnityEngine.GameObject.Destroy(gameObject);
	}
	public void Main () {}
}
