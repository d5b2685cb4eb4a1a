/// <summary>
/// Quit popup: yes_ exits the application, and the no_ coroutine plays the "Disable" animation,
/// waits 0.8 seconds for it, then reactivates menu and hides this popup.
/// </summary>
[System.Serializable]
public class Quit_popup : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject menu;
	public void Start () {
		
	}
	public void Update () {
	}
	public void yes_ () {
		UnityEngine.Application.Quit();
	}
	public System.Collections.IEnumerator no_ () {
		((UnityEngine.Animator)GetComponent(typeof(UnityEngine.Animator))).SetBool("Disable",true);
		yield return new UnityEngine.WaitForSeconds(0.8f);
		menu.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
	public void Main () {}
}
