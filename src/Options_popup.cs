/// <summary>
/// Closes the pop-up: shows menu again, then hides itself.
/// </summary>
[System.Serializable]
public class Options_popup : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject menu;
	public void back_ () {
		menu.SetActive(true);
		gameObject.SetActive(false);
	}
	public void Main () {}
}
