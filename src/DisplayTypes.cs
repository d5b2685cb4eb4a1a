/// <summary>
/// Serializable enum with two display values: regular and silhouette.
/// </summary>
[System.Serializable]
public enum DisplayTypes{
	regular,
	silhouette
}
