/// <summary>
/// Serializable enum of three reaction values: SwitchClips, PlayStop, Rewind.
/// </summary>
[System.Serializable]
public enum ReactionType{
	SwitchClips,
	PlayStop,
	Rewind
}
