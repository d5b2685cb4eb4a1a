/// <summary>
/// Set by Script once the lost pop-up's contents are shown again.
/// </summary>
[System.Serializable]
public class Lost_Popup : UnityEngine.MonoBehaviour {
	public bool check_start_count = false;
	public void Main () {}
}
