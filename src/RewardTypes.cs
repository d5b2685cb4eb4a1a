/// <summary>
/// Serializable enum of four reward values, starting with Hint.
/// </summary>
[System.Serializable]
public enum RewardTypes{
	Hint,
	Click,
	DoubleScore,
	TimeTrail
}
