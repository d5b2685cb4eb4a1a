/// <summary>
/// Measures the time until the first left-click, folds it into a stored average, then destroys
/// itself.
/// </summary>
[System.Serializable]
public class behavior_Analyzer : UnityEngine.MonoBehaviour {
	float time_period_after_lost_won;
	public void Start () {
		time_period_after_lost_won = 0;
	}
	public void Update () {
		if (UnityEngine.Input.GetMouseButtonDown(0)) {
			UnityEngine.Debug.Log("time_period_after_lost/won: " + time_period_after_lost_won);
			// Averages the new interval with the stored one; with nothing stored the default is
			// the interval itself, so 3 stays 3, while a stored 5 and a new 3 give 4.
			time_period_after_lost_won += UnityEngine.PlayerPrefs.GetFloat("time period after lost/won", time_period_after_lost_won);
			time_period_after_lost_won /= 2;
			UnityEngine.PlayerPrefs.SetFloat("time period after lost/won", time_period_after_lost_won);
			UnityEngine.Object.Destroy(gameObject);
		} else time_period_after_lost_won += UnityEngine.Time.deltaTime;
	}
	public void Main () {}
}
