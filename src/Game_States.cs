/// <summary>
/// Serializable enum of nine game state values, starting with none.
/// </summary>
[System.Serializable]
public enum Game_States{
	none,
	PreStart,
	Start,
	Paused,
	Found,
	NotFound,
	Lost,
	LostPopup,
	Win
}
