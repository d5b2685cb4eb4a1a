/// <summary>
/// Animates a level's star images filling in. Start takes the scene and level numbers from the
/// GameManager when one exists, empties every star, and loads the stored star value as the amount
/// to fill. Update then fills the stars one after another at speed_factor per second, spending that
/// amount as it goes.
/// </summary>
[System.Serializable]
public class ShowStar : UnityEngine.MonoBehaviour {
	public UnityEngine.UI.Image[] stars;
	int star_index;
	public float target_filamount = 0;
	public float speed_factor;
	public int level_no;
	public int scene_no;
	public bool fill_anim = false;
	public void Start () {
		if (UnityEngine.GameObject.FindObjectOfType (typeof(GameManager)) != null) {
			level_no = ((GameManager)UnityEngine.GameObject.FindObjectOfType (typeof(GameManager))).level_no;
			scene_no = ((GameManager)UnityEngine.GameObject.FindObjectOfType (typeof(GameManager))).scene_no;
		}
		star_index = 0;
		for (int i = 0; i < stars.Length; i++) {
			stars[i].fillAmount = 0;
		}
		if (UnityEngine.PlayerPrefs.GetFloat("star value" + scene_no.ToString() + level_no.ToString(), 0) == 0) target_filamount = 0;
		else target_filamount = UnityEngine.PlayerPrefs.GetFloat("star value" + scene_no.ToString() + level_no.ToString(), 0);
	}
	public void Update () {
		if (star_index < stars.Length) {
			// For example, a stored 2 with speed_factor 2 fills two stars in about one second; the
			// budget is checked before each step, so a third star can gain a small fraction.
			if (target_filamount <= 0) return;
			if (stars[star_index].fillAmount < 1) {
				stars[star_index].fillAmount += (UnityEngine.Time.deltaTime * speed_factor);
				target_filamount -= (UnityEngine.Time.deltaTime * speed_factor);
			} else star_index++;
		}
	}
	public void Main () {}
}
