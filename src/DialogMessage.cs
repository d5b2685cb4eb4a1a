using UnityEngine;



/// <summary>
/// Serializable so that message lists can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class DialogMessage
{
	// An identifier (level-WIN-1, animal1-attack-1, etc) to be used in localization files
		public string id;
	// A raw text message to be displayed when the Multi Language plugin is unavailable
		public string text;
	// A delay (in seconds) after this message.
		public float delay = 0;
	// Which portrait shoud be shown
		public int characterId = 0;
	// Which portrait shoud be shown mirrored
	public bool inverted = false;

}
