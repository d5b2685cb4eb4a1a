/// <summary>
/// Serializable enum with two level values: regular and SpotTheDiff.
/// </summary>
[System.Serializable]
public enum LevelTypes{
	regular,
	SpotTheDiff
}
