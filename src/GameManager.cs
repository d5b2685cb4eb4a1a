using UnityEngine;

/// <summary>
/// The level's rules, on the main camera: what the game is doing (the triggered action), the objects
/// found, the wrong taps and the time played against the level's limits (0 means no limit).
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour
{
	public int scene_no = 1;
	public int level_no = 0;
	public int objectsToFind;
	public int objectsFound;
	public int totalClicks;
	public float localtime;
	public int maxClicks = 0;
	public float maxTime = 0;
	public bonus_bar_handler bonus_bar;
	TriggeredAction triggeredAction = TriggeredAction.None;
	Vector3 lastFoundObjectPosition;

	// A pre-start or promotion pop-up holds the game until it clears the action.
	public void Awake ()
	{
		if (FindObjectOfType(typeof(PreStartPopup)) || FindObjectOfType(typeof(PromotionPopUp)))
			triggeredAction = TriggeredAction.Game_PreStart;
		PlayerPrefs.SetInt("LastOpenedScene", scene_no);
	}

	public void Update ()
	{
		if (triggeredAction != TriggeredAction.None) return;
		localtime += Time.deltaTime;
		if ((maxClicks > 0 && totalClicks >= maxClicks) || (maxTime > 0 && localtime >= maxTime))
			triggeredAction = TriggeredAction.Game_Lost;
	}

	public TriggeredAction GetTriggeredAction () { return triggeredAction; }

	public void SetTriggeredAction (TriggeredAction action) { triggeredAction = action; }

	public Vector3 GetLastFoundObjectPosition () { return lastFoundObjectPosition; }

	public void ShowRewardPopUp (string type)
	{
		GameObject popup = Instantiate(Resources.Load("Reward_PopUp")) as GameObject;
		RewardPopUp reward = popup.GetComponentInChildren<RewardPopUp>();
		reward.RewardType = (RewardTypes)System.Enum.Parse(typeof(RewardTypes), type, true);
		reward.InitializePopup();
	}

	/// <summary>
	/// Scores the object by the bonus multiplier and frees its slot. The last one wins the level with
	/// 3 * objects / (objects + wrong taps) stars, kept only when better than the saved ones.
	/// </summary>
	public void ObjectFound (ActiveObject obj)
	{
		ObjectsInitializer initializer = (ObjectsInitializer)FindObjectOfType(typeof(ObjectsInitializer));
		obj.Activate(false);
		if (initializer.LevelType == LevelTypes.SpotTheDiff) initializer.InActive_Objects[obj.place_index].Activate(false);
		lastFoundObjectPosition = obj.transform.position;
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 100 * bonus_bar.multiplier);
		bonus_bar.increase_bar();
		objectsFound++;
		initializer.ActiveObjectCollected(obj.place_index);
		if (objectsFound < objectsToFind) return;
		string key = "star value" + scene_no.ToString() + level_no.ToString();
		float stars = 3f * objectsToFind / (objectsToFind + totalClicks);
		if (stars > PlayerPrefs.GetFloat(key, 0)) PlayerPrefs.SetFloat(key, stars);
		LevelComplete levelComplete = (LevelComplete)FindObjectOfType(typeof(LevelComplete));
		if (levelComplete) levelComplete.CompleteLevel(level_no);
		triggeredAction = TriggeredAction.Game_Won;
	}
}
