/*
 * Serializable pairing of caption, TriggeredAction, AudioClip and play-once flag.
 */
using UnityEngine;

[System.Serializable]
public class GameSound
{
	[SerializeField]
	public string caption;
	[SerializeField]
	public TriggeredAction triggeredAction;
	[SerializeField]
	public AudioClip audioClip;
	[SerializeField]
	public bool playOnce;
}
