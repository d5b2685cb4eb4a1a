/// <summary>
/// Destroys this object once it has existed for more than one second, or on the first left-click,
/// whichever comes first.
/// </summary>
[System.Serializable]
public class Score_popup : UnityEngine.MonoBehaviour {
	public float time;
	public void Start () {
		time = 0;
	}
	public void Update () {
		time += UnityEngine.Time.deltaTime;
		if (time > 1 || UnityEngine.Input.GetMouseButtonDown(0)) {
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	public void Main () {}
}
