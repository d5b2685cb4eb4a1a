/// <summary>
/// Decides on each load whether to show a rate prompt or a Facebook prompt, using counters that
/// persist in PlayerPrefs across scene loads. Start reads the counters and may turn on one prompt
/// together with the shared background. If it shows nothing, it clears the GameManager's triggered
/// action and destroys itself after 0.25 seconds. It writes the counters back on every run, and
/// DestroyPopUp does the same clean-up when a prompt that was shown is dismissed.
/// </summary>
[System.Serializable]
public class PromotionPopUp : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject RateObject;
	public UnityEngine.GameObject FacebookObject;
	public UnityEngine.GameObject BackgroundPopUp;
	bool show = false;
	int FacebookLevelDelay = 12;
	int RateLevelDelay = 7;
	int CountLevelRate = 2;
	int CountLevelFacebook = 2;
	bool StayEnable = false;
	public void Start () {
		CountLevelRate = UnityEngine.PlayerPrefs.GetInt ("RateLevelCount", 0);
		CountLevelFacebook = UnityEngine.PlayerPrefs.GetInt ("FacebookLevelCount", 0);
		UnityEngine.Debug.Log ("CountLevelRate " + CountLevelRate);
		UnityEngine.Debug.Log ("CountLevelFacebook " + CountLevelFacebook);
		if (UnityEngine.Application.loadedLevel > 1) {
			if (UnityEngine.Application.loadedLevel != 2) {
				// "rated" defaults to 1 and rises by one on each qualifying load, so the first
				// such load stores 2 and shows the prompt, the next stores 3 and does not, and so
				// on alternately; a stored value of zero or less skips the prompt.
				if (UnityEngine.PlayerPrefs.GetInt ("rated", 1) > 0) {					
					UnityEngine.PlayerPrefs.SetInt ("rated", UnityEngine.PlayerPrefs.GetInt ("rated", 1) + 1);
					CountLevelRate++;
					if (UnityEngine.PlayerPrefs.GetInt ("rated", 1) % 2 == 0) { 
						RateObject.SetActive (true);
						BackgroundPopUp.SetActive (true);
					    StayEnable = true;						
					}
				}
			} else {
				// This branch runs only when loadedLevel is 2, so the test is 2 <=
				// CountLevelFacebook + 2, which holds for any counter of 0 or more; the prompt
				// shows when the incremented counter reaches a multiple of 12.
				if (UnityEngine.Application.loadedLevel <= CountLevelFacebook + 2) {
					CountLevelFacebook++;
				    if (CountLevelFacebook % FacebookLevelDelay == 0) {
						FacebookObject.SetActive (true);
						BackgroundPopUp.SetActive (true);
					    StayEnable = true;					
					}
				}
			}         
		}
		if (!StayEnable) {
			if (UnityEngine.GameObject.FindObjectOfType (typeof(GameManager)) != null) {
				((GameManager)UnityEngine.GameObject.FindObjectOfType (typeof(GameManager))).SetTriggeredAction (TriggeredAction.None);
			    UnityEngine.GameObject.Destroy (gameObject, 0.25f);
			} else UnityEngine.GameObject.Destroy (gameObject, 0.25f);
		}

		UnityEngine.PlayerPrefs.SetInt ("RateLevelCount", CountLevelRate);
		UnityEngine.PlayerPrefs.SetInt ("FacebookLevelCount", CountLevelFacebook);
	}

	public void DestroyPopUp () {
		if (UnityEngine.GameObject.FindObjectOfType (typeof(GameManager)) != null) {
			((GameManager)UnityEngine.GameObject.FindObjectOfType (typeof(GameManager))).SetTriggeredAction (TriggeredAction.None);
			UnityEngine.GameObject.Destroy (gameObject, 0.25f);
		} else UnityEngine.GameObject.Destroy (gameObject, 0.25f);
	}

	public void Main () {}
}
