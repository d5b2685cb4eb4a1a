/// <summary>
/// The GameManager's bonus bar: a multiplier from 1 to 5 that each found object raises one step and a
/// wrong tap drops back to 1, shown on the bar's fill when there is one.
/// </summary>
[System.Serializable]
public class bonus_bar_handler : UnityEngine.MonoBehaviour {
	public int multiplier = 1;
	public UnityEngine.UI.Image bar;
	public void Start () {
		show_bar();
	}
	public void Update () {
	}
	public void increase_bar () {
		if (multiplier < 5) multiplier++;
		show_bar();
	}
	public void decrease_all_bar () {
		multiplier = 1;
		show_bar();
	}
	void show_bar () {
		if (bar != null) bar.fillAmount = multiplier / 5f;
	}
	public void Main () {}
}
