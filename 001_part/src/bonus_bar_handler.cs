/// <summary>
/// Has no behaviour; attaching it changes nothing at runtime.
/// </summary>
[System.Serializable]
public class bonus_bar_handler : UnityEngine.MonoBehaviour {
	public void Start () {
		
	}
	public void Update () {
	}
	public void Main () {}
}
