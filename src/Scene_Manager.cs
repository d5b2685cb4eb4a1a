/// <summary>
/// Gates scenes by stars. Awake sums the stored star values of every level in scenes 1 to
/// TotalScenes, and IsSceneUnlocked compares that sum with the 1-based scene's scene_cost entry
/// unless unlockAll is set. The two info methods spawn "star_popup" and show a cost in it.
/// </summary>
[System.Serializable]
public class Scene_Manager : UnityEngine.MonoBehaviour {
	public int[] scene_cost;
	public UnityEngine.GameObject[] scenes;
	int total_stars = 0;
	public int TotalScenes;
	public bool unlockAll = false;
	public void Awake () {
		if (unlockAll == false) {
		for (int i = 1; i <= TotalScenes; i++) {
			for (int j = 0; j < 3; j++) {
				// Each scene contributes levels 0 to 2, and stored floats are truncated, so 2.6
				// counts as 2.
				string name = "star value" + i.ToString() + j.ToString();
				int val = (int) UnityEngine.PlayerPrefs.GetFloat(name, 0);
				total_stars += val;
			}
		}
		}
	}

	public bool IsSceneUnlocked (int Scene) {
		Scene--;
		if (total_stars < scene_cost[Scene] && !unlockAll) {
			return false;
		}
		return true;
	}

	public void enable_unlock_info (int level) {
		UnityEngine.GameObject star_ = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("star_popup"));
		((UnityEngine.TextMesh)star_.GetComponent(typeof(UnityEngine.TextMesh))).text = scene_cost[ ( level - 1 )].ToString();
	}
	public void LevelEnableInfo (int Cost) {
		UnityEngine.GameObject star_ = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("star_popup"));
		((UnityEngine.TextMesh)star_.GetComponent(typeof(UnityEngine.TextMesh))).text = Cost.ToString();
	}
	public void Main () {}
}
