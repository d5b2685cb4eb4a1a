/// <summary>
/// Serializable enum of nine action values, the first being none.
/// </summary>
[System.Serializable]
public enum Action{
	none,
	close,
	close_GoToNextWindow,
	close_GoToPreviousWindow,
	GoToNextWindow,
	GoToPreviousWindow,
	GoToWindow,
	close_GoToWindow,
	close_MenuManager
}
