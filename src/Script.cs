/// <summary>
/// Hides every child at Start. Once Delay seconds have passed, it re-enables them, sets
/// check_start_count on the Lost_Popup beside Script_to_enable, and removes this component so the
/// switch happens only once.
/// </summary>
[System.Serializable]
public class Script : UnityEngine.MonoBehaviour {
	UnityEngine.Transform[] child_objs;
	float Current_time;
	public float Delay;
	public UnityEngine.Component Script_to_enable;
	public void Start () {
		get_all_children();
		disable_all_children();
	}
	public void Update () {
		Time_Delay();
	}
	public void Time_Delay () {
		Current_time += UnityEngine.Time.deltaTime;
		if (Current_time > Delay) {
			enable_all_children();
			((Lost_Popup)Script_to_enable.gameObject.GetComponent(typeof(Lost_Popup))).check_start_count = true;
			UnityEngine.Object.Destroy(this);
		}
	}
	public void get_all_children () {
		// The result includes this object's own Transform; the disable loop skips it so the object
		// stays active and Update keeps running.
		UnityEngine.Component[] components = GetComponentsInChildren(typeof(UnityEngine.Transform));
		child_objs = new UnityEngine.Transform[components.Length];
		for (int i = 0; i < child_objs.Length; i++) child_objs[i] = components[i] as UnityEngine.Transform;
	}
	public void disable_all_children () {
		for (int i = 0; i < child_objs.Length; i++) if (child_objs[i] != transform) child_objs[i].gameObject.SetActive(false);
	}
	public void enable_all_children () {
		for (int i = 0; i < child_objs.Length; i++) child_objs[i].gameObject.SetActive(true);
	}
	public void Main () {}
}
