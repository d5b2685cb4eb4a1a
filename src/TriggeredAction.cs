/// <summary>
/// Serializable enum of eleven triggered action values, starting with None.
/// </summary>
[System.Serializable]
public enum TriggeredAction{
	None,
	Game_PreStart,
	Game_PreEnd,
	Game_Lost,
	Game_Won,
	Game_Paused,
	HintObject_ListVisualized,
	HintObject_Collected,
	ActiveObject_Found,
	ActiveObject_Collected,
	Hint_Activated
}
