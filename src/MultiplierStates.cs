/// <summary>
/// Serializable enum of seven multiplier state values, starting with None.
/// </summary>
[System.Serializable]
public enum MultiplierStates{
	None,
	Initialization,
	Run,
	IncreaseBar,
	DecreaseBar,
	DecreaseAll,
	IncreaseAll
}
