/// <summary>
/// Plays the attached AudioSource at start when "vol" is 1, which is also its value when unset;
/// Play_ and Stop_ control it after that.
/// </summary>
[System.Serializable]
public class Sound_ : UnityEngine.MonoBehaviour {
	public void Start () {
		if (UnityEngine.PlayerPrefs.GetInt("vol", 1) == 1) {
			UnityEngine.PlayerPrefs.SetInt ("vol", 1);
			Play_();
		}			
	}
	public void Update () {
	}
	public void Play_ () {
		gameObject.GetComponent<UnityEngine.AudioSource>().Play();
	}
	public void Stop_ () {
		gameObject.GetComponent<UnityEngine.AudioSource>().Stop();
	}
	public void Main () {}
}
