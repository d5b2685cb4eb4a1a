/// <summary>
/// Resume clears the GameManager's triggered action and hides the pop-up; options shows
/// Options_popup in its place.
/// </summary>
[System.Serializable]
public class Pause_menu : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject Options_popup;
	public void resume_ () {
		((GameManager)UnityEngine.GameObject.FindObjectOfType(typeof(GameManager))).SetTriggeredAction(TriggeredAction.None);
		gameObject.SetActive(false);
	}
	public void options_ () {
		Options_popup.SetActive(true);
		gameObject.SetActive(false);
	}
	public void Main () {}
}
